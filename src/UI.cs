using UnityEngine;

/// <summary>
/// Root of the interface: holds the game, store and home panels.
/// </summary>
public class UI : MonoBehaviour
{
	public enum STATE
	{
		HOME,
		GAME,
		MYSTERY
	}

	public UIGame uiGame;

	public UIStore uiStore;

	public UIHome uiHome;

	public STATE getState()
	{
		return GlobalData.pantallaActual;
	}
}
