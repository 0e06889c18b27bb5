// Stand-in for the NGUI toolkit's widgets. Nothing is drawn: the widgets keep the values that the
// scripts set, and TweenPosition moves its transform over frames of the player loop.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISprite : MonoBehaviour
{
	public Color color;

	public float fillAmount = 1f;

	/// <summary>
	/// No layout here, so there are no anchors to update.
	/// </summary>
	public void UpdateAnchors()
	{
	}
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UIDrawCall
{
	public enum Clipping
	{
		None,
		SoftClip
	}
}

public class UIPanel : MonoBehaviour
{
	public UIDrawCall.Clipping clipping;
}

public class TweenPosition : MonoBehaviour
{
	public Vector3 from;

	public Vector3 to;

	public float duration = 1f;

	float factor;

	bool playing;

	public void ResetToBeginning()
	{
		factor = 0f;
		transform.localPosition = from;
	}

	/// <summary>
	/// Moves localPosition from where the tween stands to `to` over the rest of duration.
	/// </summary>
	public void Play()
	{
		playing = true;
	}

	void Update()
	{
		if (playing)
		{
			factor = Mathf.Clamp(factor + Time.deltaTime / duration, 0f, 1f);
			transform.localPosition = Vector3.Lerp(from, to, factor);
			playing = factor < 1f;
		}
	}
}
