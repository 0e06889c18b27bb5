using UnityEngine;

/// <summary>
/// Saved values of the game, kept in PlayerPrefs.
/// </summary>
public static class Keys
{
	public static string GetString(string key, string defaultValue)
	{
		return PlayerPrefs.GetString(key, defaultValue);
	}

	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
	}
}
