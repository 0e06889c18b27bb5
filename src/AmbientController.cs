using UnityEngine;

/// <summary>
/// The biome the player runs through.
/// </summary>
public class AmbientController : MonoBehaviour
{
	public Biomes.biomeType currentType;
}
