using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test as the program starts: saved and static game state cleared, the example's
/// scene built and its first frame run.
/// </summary>
public static class Fresh
{
	public static Scene Scene()
	{
		PlayerPrefs.DeleteAll();
		GlobalData.pantallaActual = UI.STATE.HOME;
		GlobalData.currentCharacterPreset = 0;
		GlobalData.totalCoins = 0;
		GlobalData.levelPowerShot = GlobalData.levelJump = GlobalData.levelMagnet = GlobalData.levelX2Score = GlobalData.levelX2Coins = 1;
		GlobalData.nSamarretes = GlobalData.nInitialShoot = GlobalData.nInitialPlus5 = 0;
		MissionControl.missionLevel = 1;
		AudioListener.pause = false;
		Application.loadedLevel = 0;
		BlocsData.dBlocs = null;
		Scene scene = global::Scene.Build();
		PlayerLoop.Frame();
		return scene;
	}

	/// <summary>
	/// Runs frames for the given seconds of game time.
	/// </summary>
	public static void Wait(float seconds)
	{
		PlayerLoop.Frames((int)Math.Ceiling(seconds / Time.deltaTime));
	}

	/// <summary>
	/// A press in one frame and a release, dx and dy away, in the next.
	/// </summary>
	public static void Drag(float dx, float dy)
	{
		Input.SetMouse(new Vector3(400f, 300f, 0f), true, false);
		PlayerLoop.Frame();
		Input.SetMouse(new Vector3(400f + dx, 300f + dy, 0f), false, true);
		PlayerLoop.Frame();
	}

	/// <summary>
	/// What the audio device wrote while the action ran.
	/// </summary>
	public static string Heard(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter heard = new StringWriter();
		Console.SetOut(heard);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return heard.ToString();
	}
}
