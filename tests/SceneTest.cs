using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The scene, the frame clock and PlayerPrefs are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from an empty scene and builds the objects as the scenes would hold them.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Application.LoadLevel("test");
		PlayerPrefs.DeleteAll();
		Store.answersPaid = false;
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.RunFrame();
	}

	protected static tk2dTextMesh Label()
	{
		GameObject label = new GameObject("NumberOfCoins");
		tk2dTextMesh text = label.AddComponent<tk2dTextMesh>();
		label.AddComponent<NumberOfCoins>();
		return text;
	}

	protected static SpinWheel Wheel(params Keyframe[] curve3)
	{
		SpinWheel wheel = new GameObject("Wheel").AddComponent<SpinWheel>();
		wheel.prize = new List<int> { 50, 100, 150, 200, 250, 300, 400, 500 };
		wheel.animationCurves = new List<AnimationCurve> { null, null, null, new AnimationCurve(curve3) };
		Label();
		Engine.RunFrame();
		return wheel;
	}

	// The pointer touches the segment named by its prize.
	protected static void Touch(string prize)
	{
		GameObject segment = new GameObject(prize);
		segment.AddComponent<ColliderTriggered>();
		segment.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("Pointer")));
	}

	// Frames until the saved Gems change, in seconds.
	protected static float SpinUntilPaid()
	{
		int before = PlayerPrefs.GetInt("Gems");
		float start = Time.time;
		for (int i = 0; i < 500 && PlayerPrefs.GetInt("Gems") == before; i++)
			Engine.RunFrame();
		return Time.time - start;
	}

	// The spin scene's dialog: BlackBg, two objects tagged Aq_Finish, the UIManager holding a button
	// whose collider is off, and the SpinController. Returns the button's collider.
	protected static BoxCollider Dialog(bool blackBgActive)
	{
		new GameObject("BlackBg").SetActive(blackBgActive);
		new GameObject("Reward") { tag = "Aq_Finish" };
		new GameObject("Claim") { tag = "Aq_Finish" };
		GameObject button = new GameObject("SpinButton");
		BoxCollider collider = button.AddComponent<BoxCollider>();
		collider.enabled = false;
		new GameObject("UIManager").AddComponent<UIManager>().Buttons = new[] { button };
		new GameObject("SpinController").AddComponent<SpinController>();
		return collider;
	}

	// The board: a plain piece first, then the highlighted ones at the given x, y pairs; the hidden
	// overlay Black and the hidden hand at (9, 9). Runs the frames that bring the hand to its start.
	protected static GameObject PlayHint(int tutorialCounter, float[] highlighted)
	{
		Piece(7, 7, 10);
		for (int i = 0; i < highlighted.Length; i += 2)
			Piece(highlighted[i], highlighted[i + 1], 2000);
		new GameObject("Black").AddComponent<SpriteRenderer>().enabled = false;
		GameObject hand = new GameObject("Hand");
		hand.transform.position = new Vector3(9, 9, 0);
		hand.AddComponent<SpriteRenderer>().enabled = false;
		hand.AddComponent<HandIndicator>();
		Engine.RunFrame();
		PlayerPrefs.SetInt("TutorialCounter", tutorialCounter);
		PlayerPrefs.SetInt("isItemsAvailable", 1);
		Frames(3);
		return hand;
	}

	protected static void Piece(float x, float y, int sortingOrder)
	{
		GameObject piece = new GameObject("Piece") { tag = "Item" };
		piece.transform.position = new Vector3(x, y, 0);
		GameObject sprite = new GameObject("Sprite");
		sprite.AddComponent<SpriteRenderer>().sortingOrder = sortingOrder;
		sprite.transform.SetParent(piece.transform);
	}

	protected static void AssertAt(float x, float y, GameObject obj)
	{
		Assert.InRange(obj.transform.position.x, x - 0.01f, x + 0.01f);
		Assert.InRange(obj.transform.position.y, y - 0.01f, y + 0.01f);
	}

	// The seconds between each switch of the graphic, over the given frames.
	protected static List<float> Intervals(Behaviour graphic, int frames)
	{
		List<float> intervals = new List<float>();
		bool shown = graphic.enabled;
		float since = Time.time;
		for (int i = 0; i < frames; i++)
		{
			Engine.RunFrame();
			if (graphic.enabled != shown)
			{
				intervals.Add(Time.time - since);
				shown = graphic.enabled;
				since = Time.time;
			}
		}
		return intervals;
	}

	// Shown 0.4 to 0.6 s, hidden 1 to 2 s, over and over, from a shown start.
	protected static void AssertBlinks(Behaviour graphic)
	{
		Assert.True(graphic.enabled);
		List<float> intervals = Intervals(graphic, 400);
		Assert.True(intervals.Count >= 4);
		for (int i = 0; i < intervals.Count; i++)
		{
			if (i % 2 == 0)
				Assert.InRange(intervals[i], 0.4f, 0.62f);
			else
				Assert.InRange(intervals[i], 1f, 2.02f);
		}
	}

	// Toggled at once, then every interval seconds.
	protected static void AssertTogglesEvery(float interval, Behaviour graphic)
	{
		Assert.False(graphic.enabled);
		List<float> intervals = Intervals(graphic, 250);
		Assert.True(intervals.Count >= 3);
		foreach (float each in intervals)
			Assert.InRange(each, interval - 0.01f, interval + 0.03f);
	}
}
