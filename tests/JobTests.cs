using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, through the scripts as the engine stand-in runs them.
/// </summary>
public class JobTests : SceneTest
{
	[Fact]
	public void MainMenuSavesThePurchaseKeysAndItsButtonsLoadTheLevels()
	{
		PlayerPrefs.SetInt("PurchasedAmount", 7);
		GameObject menu = new GameObject("Menu");
		menu.AddComponent<MainMenuButtons>();
		Engine.RunFrame();
		Assert.Equal(1, PlayerPrefs.GetInt("Purchased"));
		Assert.Equal(0, PlayerPrefs.GetInt("PurchasedAmount"));
		menu.SendMessage("Load_GamePlay");
		Assert.Equal("game", Application.loadedLevelName);
		Assert.Null(GameObject.Find("Menu"));
		menu.SendMessage("SpinScene");
		Assert.Equal("SpinScene", Application.loadedLevelName);
	}

	[Fact]
	public void CoinsLabelRegistersAndShowsTheSavedGems()
	{
		tk2dTextMesh label = Label();
		Engine.RunFrame();
		Assert.Same(label.GetComponent<NumberOfCoins>(), AppController.numberOfCoins);
		Assert.Equal("0", label.text);
		PlayerPrefs.SetInt("Gems", 45);
		AppController.numberOfCoins.UpdateCoinsText();
		Assert.Equal("45", label.text);
	}

	[Fact]
	public void WheelPaysTheTouchedSegmentAndStopsOnAWholeItem()
	{
		PlayerPrefs.SetInt("Gems", 10);
		PlayerPrefs.SetInt("TotalCoins", 5);
		SpinWheel wheel = Wheel(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 1));
		wheel.StartSpinning();
		Engine.RunFrame();
		Touch("250");
		Assert.InRange(SpinUntilPaid(), 1f, 3.05f);
		Assert.Equal(260, PlayerPrefs.GetInt("Gems"));
		Assert.Equal(255, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal("260", GameObject.Find("NumberOfCoins").GetComponent<tk2dTextMesh>().text);
		float angle = wheel.transform.eulerAngles.z;
		Assert.InRange(angle, 360f, 1395f);
		Assert.Equal(0f, angle % 45);
	}

	[Theory]
	[InlineData(false, 30)]
	[InlineData(true, 130)]
	public void BuyButtonAddsTheCoinsOnlyWhenPaid(bool paid, int gems)
	{
		PlayerPrefs.SetInt("Gems", 30);
		tk2dTextMesh label = Label();
		new GameObject("OpenIAB").AddComponent<InAppBtn>();
		GameObject button = new GameObject("BuyButton");
		button.AddComponent<IAPCaller>();
		Engine.RunFrame();
		Store.answersPaid = paid;
		button.SendMessage("OnMouseDown");
		Assert.Equal(gems, PlayerPrefs.GetInt("Gems"));
		Assert.Equal(gems - 30, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(gems.ToString(), label.text);
	}

	[Fact]
	public void CloseAllDialogHidesTheDialogAndEnablesTheButtons()
	{
		BoxCollider collider = Dialog(true);
		GameObject.Find("SpinController").SendMessage("Close_All_Dialog");
		Assert.Null(GameObject.Find("BlackBg"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Aq_Finish"));
		Assert.True(collider.enabled);
	}

	[Fact]
	public void HintHandShowsOnTheOddPieceAndMovesTowardsThePair()
	{
		GameObject hand = PlayHint(0, new float[] { 0, 0, 0, 2, 1, 1 });
		Assert.Equal("2X", PlayerPrefs.GetString("WhichAxisAreSame"));
		Assert.True(hand.GetComponent<SpriteRenderer>().enabled);
		Assert.True(GameObject.Find("Black").GetComponent<SpriteRenderer>().enabled);
		AssertAt(1, 1, hand);
		Frames(25);
		AssertAt(0.5f, 1, hand);
		Frames(50);
		AssertAt(0.5f, 1, hand);
	}

	// The board may highlight the third piece some frames after the other two.
	[Fact]
	public void HintHandWaitsForTheThirdHighlightedPiece()
	{
		GameObject hand = PlayHint(0, new float[] { 0, 0, 0, 2 });
		Assert.False(hand.GetComponent<SpriteRenderer>().enabled);
		Piece(1, 1, 2000);
		Frames(3);
		Assert.Equal("2X", PlayerPrefs.GetString("WhichAxisAreSame"));
		AssertAt(1, 1, hand);
		Frames(25);
		AssertAt(0.5f, 1, hand);
	}

	[Fact]
	public void EyeBlinks()
	{
		GameObject eye = new GameObject("Eye");
		SpriteRenderer sprite = eye.AddComponent<SpriteRenderer>();
		eye.AddComponent<Eye_Blinking>();
		AssertBlinks(sprite);
	}

	[Fact]
	public void SpriteTogglesEveryInterval()
	{
		GameObject lamp = new GameObject("Lamp");
		SpriteRenderer sprite = lamp.AddComponent<SpriteRenderer>();
		lamp.AddComponent<SpriteOnOff>();
		AssertTogglesEvery(1f, sprite);
	}
}
