using UnityEngine;

/// <summary>
/// Base of the interface panels.
/// </summary>
public class UIPanelGeneric : MonoBehaviour
{
	public UIPanel myPanel;

	/// <summary>
	/// Puts the panel back in its first state; a panel with state of its own overrides it.
	/// </summary>
	public virtual void Reset()
	{
	}
}
