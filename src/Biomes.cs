/// <summary>
/// Kinds of biome, as held in AmbientController.currentType.
/// </summary>
public class Biomes
{
	public enum biomeType
	{
		PRADERA,
		SETAS,
		NIEVE,
		LAVA,
		CANDY,
		FINAL
	}
}
