using UnityEngine;

/// <summary>
/// Game state shared by every screen: the chosen character, the screen shown, coins, power-up
/// levels and consumables.
/// </summary>
public static class GlobalData
{
	public static int currentCharacterPreset;

	public static UI.STATE pantallaActual;

	public static int totalCoins;

	/// <summary>
	/// Power-up levels run from 1 to 5.
	/// </summary>
	public static int levelPowerShot = 1;

	public static int levelJump = 1;

	public static int levelMagnet = 1;

	public static int levelX2Score = 1;

	public static int levelX2Coins = 1;

	public static int nSamarretes;

	public static int nInitialShoot;

	public static int nInitialPlus5;

	private static UI _ui;

	private static CharactersData _characterData;

	/// <summary>
	/// Searched for in the scene while unset, like AudioManager.instance.
	/// </summary>
	public static UI ui
	{
		get
		{
			if (_ui == null)
			{
				_ui = UnityEngine.Object.FindObjectOfType(typeof(UI)) as UI;
			}
			return _ui;
		}
	}

	public static CharactersData characterData
	{
		get
		{
			if (_characterData == null)
			{
				_characterData = UnityEngine.Object.FindObjectOfType(typeof(CharactersData)) as CharactersData;
			}
			return _characterData;
		}
	}

	/// <summary>
	/// Stores each character's purchase under "COSTUME_&lt;presetNum&gt;", encrypted with the pass
	/// phrase that CharactersData.Start decrypts with.
	/// </summary>
	public static void SavePurchasedCostumes()
	{
		foreach (CharactersData.Character character in characterData.characters)
		{
			string key = "COSTUME_" + character.presetNum;
			Keys.SetString(key, EncDec.Encrypt(character.purchased ? "of course" : "sorry nope", "runforrestabracadabraCostume_" + key));
		}
	}

	/// <summary>
	/// Coins to skip a mission; each mission level costs 500 more.
	/// </summary>
	public static int GetSkipCost(int level)
	{
		return 500 * level;
	}
}
