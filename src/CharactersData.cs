/*
 * Holds the character list with costs and purchase flags. At start it fills in localized names and
 * restores each purchase state from an encrypted stored value. It then points the selection UI at
 * the current preset and centers it after 0.3 seconds.
 */
using System;
using UnityEngine;

public class CharactersData : MonoBehaviour
{
	[Serializable]
	public class Character
	{
		[Serializable]
		public class COST
		{
			[Serializable]
			public enum COST_TYPE
			{
				INGOTS,
				DIAMONDS
			}

			public COST_TYPE costType;

			public int cost;
		}

		public enum MODEL
		{
			STAXX,
			VEGETTA,
			WILLYREX,
			WIZARD,
			RUBIUS,
			ALEXBY,
			MANGELROGEL,
			BUNDLE2
		}

		[HeaderAttribute("Inputs")]
		public string name;

		public string localeKey;

		public int presetNum;

		public MODEL model;

		public COST cost;

		public bool purchased;
	}

	public Character[] characters;

	public UICharacterController charController;

	public Character GetCharacterWithPreset(int value)
	{
		if (characters == null)
		{
			return null;
		}
		for (int i = 0; i < characters.Length; i++)
		{
			if (characters[i].presetNum == value)
			{
				return characters[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Moves list entry 3 to the front: entry 3 gives 0, entries 0 to 2 shift up by one, and later
	/// entries keep their index. Example: entry 1 gives 2 and entry 5 gives 5; an unknown preset
	/// gives 0.
	/// </summary>
	public int GetPositionWithPreset(int value)
	{
		if (characters == null)
		{
			return 0;
		}
		for (int i = 0; i < characters.Length; i++)
		{
			if (characters[i].presetNum == value)
			{
				if (i == 3)
				{
					return 0;
				}
				if (i < 3)
				{
					return i + 1;
				}
				return i;
			}
		}
		return 0;
	}

	private void Start()
	{
		for (int i = 0; i < characters.Length; i++)
		{
			Character character = characters[i];
			character.name = LocaleManager.getLiteral(character.localeKey);
			string text = "COSTUME_" + character.presetNum;
			string @string = Keys.GetString(text, string.Empty);
			if (!(@string == string.Empty))
			{
				// Only the two expected texts change purchased; any other result keeps the
				// serialized value.
				string text2 = EncDec.Decrypt(@string, "runforrestabracadabraCostume_" + text);
				if (text2 == "of course")
				{
					character.purchased = true;
				}
				else if (text2 == "sorry nope")
				{
					character.purchased = false;
				}
			}
		}
		charController.selectedTarget = GetPositionWithPreset(GlobalData.currentCharacterPreset);
		charController.actualitzaGui(GetCharacterWithPreset(GlobalData.currentCharacterPreset));
		Invoke("center", 0.3f);
	}

	private void center()
	{
		charController.centerOnTarget();
	}
}
