using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the scene, runs the player loop, and turns each word of the
/// command line into what a player would do.
/// </summary>
public static class Program
{
	/// <summary>
	/// Frames run after each word: one second, enough for the camera turn.
	/// </summary>
	const int framesPerWord = 30;

	public static int Main(string[] args)
	{
		Scene scene = Scene.Build();
		PlayerLoop.Frame();
		scene.blocs.LoadWithCoroutine();
		for (int frame = 0; !BlocsData.loaded && frame < 1000; frame++)
		{
			Console.WriteLine("Loading blocs: " + (BlocsData.percentLoaded * 100f) + " %");
			PlayerLoop.Frame();
		}
		Console.WriteLine("Blocs loaded: " + BlocsData.dBlocs.Count);
		PlayerLoop.Frames(framesPerWord);
		Show(scene);
		foreach (string word in args)
		{
			Console.WriteLine("> " + word);
			switch (word)
			{
			case "left":
				Swipe(-300f);
				break;
			case "right":
				Swipe(300f);
				break;
			case "store":
				scene.ui.uiStore.gameObject.SetActive(true);
				break;
			case "game":
				GlobalData.pantallaActual = UI.STATE.GAME;
				Application.loadedLevel = 2;
				break;
			default:
				Console.WriteLine("Words: left, right, store, game");
				return 1;
			}
			PlayerLoop.Frames(framesPerWord);
			Show(scene);
		}
		return 0;
	}

	/// <summary>
	/// A drag across the screen: pressed in one frame, released in the next.
	/// </summary>
	static void Swipe(float distance)
	{
		Input.SetMouse(new Vector3(400f, 300f, 0f), true, false);
		PlayerLoop.Frame();
		Input.SetMouse(new Vector3(400f + distance, 300f, 0f), false, true);
	}

	static void Show(Scene scene)
	{
		Console.WriteLine("Character: " + scene.carousel.transform.FindChild("LabelCharSelected").GetComponent<UILabel>().text + " | " + scene.carousel.buttonBuy.transform.FindChild("lblPrice").GetComponent<UILabel>().text);
		if (scene.ui.uiStore.visible)
		{
			foreach (UIStoreItem item in scene.ui.uiStore.items)
			{
				Console.WriteLine("Store " + item.name + " " + item.item + ": " + item.labelName.text + " | " + item.labelCurrent.text + " | " + item.labelButton.text.Replace("\n", " "));
			}
		}
	}
}
