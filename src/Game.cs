using UnityEngine;

/// <summary>
/// The running game: its ambient and its player.
/// </summary>
public class Game : MonoBehaviour
{
	public static Game Instance;

	public AmbientController ambientController;

	public PlayerController playerController;

	void Awake()
	{
		Instance = this;
	}
}
