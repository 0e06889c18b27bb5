/*
 * Tests of the tutorial pieces and of gesture input: the swipe controller's hints, the store
 * upgrade tutorial's scroll, and how InputManager classifies drags. Time is driven with
 * PlayerLoop.Frame and Fresh.Wait, then sprites, labels, panel clipping and the armed gesture are
 * checked.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
	readonly Scene scene = Fresh.Scene();

	/// <summary>
	/// These are the six gestures a hint can arm; NONE is checked on its own.
	/// </summary>
	static readonly InputManager.INPUT[] gestures =
	{
		InputManager.INPUT.SWIPE_LEFT, InputManager.INPUT.SWIPE_RIGHT, InputManager.INPUT.SWIPE_UP,
		InputManager.INPUT.SWIPE_DOWN, InputManager.INPUT.TAP, InputManager.INPUT.TAP_SHIRT
	};

	[Fact]
	public void AGestureHintShowsItsArrowAndArmsItsGesture()
	{
		UISwipeController swipe = scene.swipe;
		swipe.ShowSwipeGUI(InputManager.INPUT.SWIPE_LEFT, false);
		Assert.True(swipe.spriteLeft.gameObject.activeSelf);
		// With false as the second argument, the arrow takes the penalty color and the panel
		// soft-clips.
		Assert.Equal(swipe.colorPenaltySwipe, swipe.spriteLeft.color);
		Assert.Equal(UIDrawCall.Clipping.SoftClip, swipe.myPanel.clipping);
		// After 0.6 s the arrow's tween has reached its end position and the gesture is armed.
		Fresh.Wait(0.6f);
		Assert.Equal(swipe.leftTween.to, swipe.spriteLeft.transform.localPosition);
		Assert.True(swipe.isThereAction());
		Assert.True(swipe.shouldMoveTutorial(InputManager.INPUT.SWIPE_LEFT));

		// TAP_SHIRT shows the tap text instead of an arrow and turns clipping off.
		swipe.ShowSwipeGUI(InputManager.INPUT.TAP_SHIRT, true);
		Assert.False(swipe.spriteLeft.gameObject.activeSelf);
		Assert.Equal("Tap the shirt to use it", swipe.labelTap.text);
		Assert.Equal(UIDrawCall.Clipping.None, swipe.myPanel.clipping);
	}

	[Fact]
	public void EachHintArmsOnlyItsOwnGestureAndRemoveAndResetDisarm()
	{
		UISwipeController swipe = scene.swipe;
		// Cross-check: for every hint shown, only its own gesture moves the tutorial, and NONE
		// never does.
		foreach (InputManager.INPUT shown in gestures)
		{
			swipe.ShowSwipeGUI(shown, true);
			foreach (InputManager.INPUT given in gestures)
			{
				Assert.Equal(shown == given, swipe.shouldMoveTutorial(given));
			}
			Assert.False(swipe.shouldMoveTutorial(InputManager.INPUT.NONE));
		}
		swipe.RemoveSwipeGUI();
		Assert.False(swipe.isThereAction());
		Assert.False(swipe.labelTap.gameObject.activeSelf);

		swipe.ShowSwipeGUI(InputManager.INPUT.SWIPE_UP, true);
		// Reset disarms like RemoveSwipeGUI and also hides the shown arrow.
		swipe.Reset();
		Assert.False(swipe.isThereAction());
		Assert.False(swipe.shouldMoveTutorial(InputManager.INPUT.SWIPE_UP));
		Assert.False(swipe.spriteUp.gameObject.activeSelf);
	}

	[Fact]
	public void TheStoreTutorialScrollsUntilTheJumpEntryRisesAboveTheStoreThenStops()
	{
		UITutorialStoreUpgrade tutorial = scene.tutorial;
		tutorial.Enable();
		Assert.True(tutorial.bg1.activeSelf);
		Assert.Equal("FREE", tutorial.labelButton.text);
		PlayerLoop.Frame();
		float first = tutorial.m_TrScroll.localPosition.y;
		// After one frame the scroll sits at -40, with the jump entry still below the store.
		Assert.Equal(-50f + 10f, first, 3);
		Assert.True(tutorial.m_TrJump.position.y < scene.ui.uiStore.transform.position.y);

		// Within 3 s the jump entry rises above the store but by no more than 10.1 units, and a
		// further frame leaves the scroll where it stopped.
		Fresh.Wait(3f);
		float stopped = tutorial.m_TrScroll.localPosition.y;
		Assert.True(tutorial.m_TrJump.position.y > scene.ui.uiStore.transform.position.y);
		Assert.True(tutorial.m_TrJump.position.y < scene.ui.uiStore.transform.position.y + 10.1f);
		PlayerLoop.Frame();
		Assert.Equal(stopped, tutorial.m_TrScroll.localPosition.y);

		tutorial.Disable();
		Assert.False(tutorial.bg1.activeSelf);
		Assert.False(tutorial.arrow.activeSelf);
		Assert.False(tutorial.gameObject.activeSelf);
	}

	[Fact]
	public void ADragPastTheThresholdIsASwipeAlongItsLongerAxisAndAShortOneATap()
	{
		(float dx, float dy, InputManager.INPUT gesture)[] drags =
		{
			(-300f, 80f, InputManager.INPUT.SWIPE_LEFT),
			(200f, -20f, InputManager.INPUT.SWIPE_RIGHT),
			(60f, 120f, InputManager.INPUT.SWIPE_UP),
			(0f, -60f, InputManager.INPUT.SWIPE_DOWN),
			(30f, -40f, InputManager.INPUT.TAP)
		};
		// The longer axis picks the direction: (-300, 80) is left and (60, 120) is up. The
		// threshold lies between (30, -40), a tap, and (0, -60), a swipe.
		foreach (var drag in drags)
		{
			Fresh.Drag(drag.dx, drag.dy);
			Assert.Equal(drag.gesture, InputManager.getInputNoList());
		}
		// After one frame the detected gesture is cleared back to NONE.
		PlayerLoop.Frame();
		Assert.Equal(InputManager.INPUT.NONE, InputManager.getInputNoList());
	}
}
