using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Texts of the interface, read from Resources/strings.txt as "key=literal" lines.
/// </summary>
public static class LocaleManager
{
	private static Dictionary<string, string> literals;

	/// <summary>
	/// An unknown key gives the key itself.
	/// </summary>
	public static string getLiteral(string key)
	{
		if (literals == null)
		{
			literals = new Dictionary<string, string>();
			TextAsset textAsset = (TextAsset)Resources.Load("strings");
			foreach (string line in textAsset.text.Split('\n'))
			{
				int equals = line.IndexOf('=');
				if (equals > 0)
				{
					literals[line.Substring(0, equals)] = line.Substring(equals + 1).TrimEnd('\r');
				}
			}
		}
		return literals.TryGetValue(key, out string literal) ? literal : key;
	}

	/// <summary>
	/// The literal with "{param}" replaced by value.
	/// </summary>
	public static string getLiteral(string key, string param, string value)
	{
		return getLiteral(key).Replace("{" + param + "}", value);
	}

	/// <summary>
	/// Thousands grouped: 15000 gives "15,000".
	/// </summary>
	public static string formatNumber(int number)
	{
		return number.ToString("N0", CultureInfo.InvariantCulture);
	}
}
