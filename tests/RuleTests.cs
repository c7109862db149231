using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests : SceneTest
{
	// A row a branch: TutorialCounter, the highlighted pieces' x, y pairs, the axis stored, where the
	// hand starts, and where it is half a second later, half way to the target that its branch names.
	// Without an axis the hand stays hidden where it stood, at (9, 9).
	[Theory]
	[InlineData(0, new float[] { 0, 5, 0, 3, 0, 4 }, "3X", 0, 5, 0, 4)]
	[InlineData(0, new float[] { 5, 0, 3, 0, 4, 0 }, "3Y", 5, 0, 4, 0)]
	[InlineData(0, new float[] { 0, 0, 1, 1, 0, 2 }, "2X", 1, 1, 0.5f, 1)]
	[InlineData(0, new float[] { 1, 1, 0, 0, 0, 2 }, "2X", 1, 1, 0.5f, 1)]
	[InlineData(0, new float[] { 0, 0, 2, 0, 1, 1 }, "2Y", 1, 1, 1, 0.5f)]
	[InlineData(0, new float[] { 0, 0, 1, 2, 2, 1 }, "", 9, 9, 9, 9)]
	[InlineData(4, new float[] { 0, 0, 0, 2, 1, 1 }, "", 9, 9, 9, 9)]
	public void HintHandPicksTheSharedAxisAndItsPieces(int tutorialCounter, float[] pieces, string axis, float startX, float startY, float halfX, float halfY)
	{
		GameObject hand = PlayHint(tutorialCounter, pieces);
		Assert.Equal(axis, PlayerPrefs.GetString("WhichAxisAreSame"));
		Assert.Equal(axis != "", hand.GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(axis != "", GameObject.Find("Black").GetComponent<SpriteRenderer>().enabled);
		AssertAt(startX, startY, hand);
		Frames(25);
		AssertAt(halfX, halfY, hand);
	}

	[Fact]
	public void SpinningWheelIgnoresAnotherStart()
	{
		// Curve 3 stays at 1, so the wheel stands on the spin's end angle from its first step.
		SpinWheel wheel = Wheel(new Keyframe(0, 1));
		wheel.StartSpinning();
		float angle = wheel.transform.eulerAngles.z;
		Engine.RunFrame();
		wheel.StartSpinning();
		Touch("100");
		SpinUntilPaid();
		Frames(200);
		Assert.Equal(100, PlayerPrefs.GetInt("Gems"));
		Assert.Equal(angle, wheel.transform.eulerAngles.z);
	}

	[Fact]
	public void BlinkingAndTogglingFallBackOnAnImage()
	{
		GameObject eye = new GameObject("Eye");
		Image eyeImage = eye.AddComponent<Image>();
		eye.AddComponent<Eye_Blinking>();
		AssertBlinks(eyeImage);
		GameObject lamp = new GameObject("Lamp");
		Image lampImage = lamp.AddComponent<Image>();
		lamp.AddComponent<SpriteOnOff>();
		AssertTogglesEvery(1, lampImage);
	}

	[Fact]
	public void RandomToggleTakesAnIntervalWithinItsRange()
	{
		GameObject lamp = new GameObject("Lamp");
		lamp.SetActive(false);
		SpriteRenderer sprite = lamp.AddComponent<SpriteRenderer>();
		SpriteOnOff onOff = lamp.AddComponent<SpriteOnOff>();
		onOff.onOffRandomly = true;
		lamp.SetActive(true);
		Assert.InRange(onOff.onOffAfterTime, 0.2f, 0.8f);
		AssertTogglesEvery(onOff.onOffAfterTime, sprite);
	}

	[Fact]
	public void BlinkingGoesOnAfterTheObjectIsEnabledAgain()
	{
		GameObject eye = new GameObject("Eye");
		SpriteRenderer sprite = eye.AddComponent<SpriteRenderer>();
		eye.AddComponent<Eye_Blinking>();
		Engine.RunFrame();
		eye.SetActive(false);
		Frames(100);
		eye.SetActive(true);
		AssertBlinks(sprite);
	}

	[Fact]
	public void CloseAllDialogThrowsBeforeTheButtonsWhenBlackBgIsInactive()
	{
		BoxCollider collider = Dialog(false);
		Assert.Throws<NullReferenceException>(() => GameObject.Find("SpinController").SendMessage("Close_All_Dialog"));
		Assert.False(collider.enabled);
	}
}
