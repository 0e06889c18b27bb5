using System;
using UnityEngine;

/// <summary>
/// Turns the mouse (touch) press and release into gestures.
/// </summary>
public static class InputManager
{
	public enum INPUT
	{
		NONE,
		SWIPE_LEFT,
		SWIPE_RIGHT,
		SWIPE_UP,
		SWIPE_DOWN,
		TAP,
		TAP_SHIRT
	}

	/// <summary>
	/// Pixels a drag must cover along its longer axis to be a swipe.
	/// </summary>
	private const float swipeDistance = 50f;

	private static Vector3 pressPosition;

	private static int lastFrame = -1;

	private static INPUT lastInput;

	/// <summary>
	/// The gesture that ends this frame, or NONE. Every call in one frame gives the same answer.
	/// </summary>
	public static INPUT getInputNoList()
	{
		if (lastFrame == Time.frameCount)
		{
			return lastInput;
		}
		lastFrame = Time.frameCount;
		lastInput = INPUT.NONE;
		if (Input.GetMouseButtonDown(0))
		{
			pressPosition = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp(0))
		{
			Vector3 drag = Input.mousePosition - pressPosition;
			if (Math.Max(Math.Abs(drag.x), Math.Abs(drag.y)) < swipeDistance)
			{
				lastInput = INPUT.TAP;
			}
			else if (Math.Abs(drag.x) > Math.Abs(drag.y))
			{
				lastInput = drag.x < 0f ? INPUT.SWIPE_LEFT : INPUT.SWIPE_RIGHT;
			}
			else
			{
				lastInput = drag.y < 0f ? INPUT.SWIPE_DOWN : INPUT.SWIPE_UP;
			}
		}
		return lastInput;
	}
}
