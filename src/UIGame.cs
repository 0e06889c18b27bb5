using UnityEngine;

public class UIGame : UIPanelGeneric
{
	/// <summary>
	/// Shown at the end of a run; AudioManager lowers the music while it is active.
	/// </summary>
	public UILabel finalScore;
}
