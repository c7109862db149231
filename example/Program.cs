// The start: plays the engine's part. There are no scene files, so each scene's objects are built
// here in code as the scene would hold them; then it gives the taps and the collisions and runs the
// frames until each job has shown its result. Lines starting with "==" are this program's own.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Menu("SpinScene");
		SpinScene();
		Menu("Load_GamePlay");
		Game();
	}

	static void Say(string text)
	{
		Console.WriteLine("== " + text);
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.RunFrame();
	}

	static void Menu(string tap)
	{
		GameObject menu = new GameObject("MainMenu");
		menu.AddComponent<MainMenuButtons>();
		Engine.RunFrame();
		Say("main menu: Purchased " + PlayerPrefs.GetInt("Purchased") + ", PurchasedAmount " + PlayerPrefs.GetInt("PurchasedAmount"));
		menu.SendMessage(tap);
		Say("tapped " + tap + ": level loaded is " + Application.loadedLevelName);
	}

	static void SpinScene()
	{
		GameObject label = new GameObject("NumberOfCoins");
		tk2dTextMesh text = label.AddComponent<tk2dTextMesh>();
		label.AddComponent<NumberOfCoins>();

		GameObject wheelObject = new GameObject("Wheel");
		SpinWheel wheel = wheelObject.AddComponent<SpinWheel>();
		wheel.prize = new List<int> { 50, 100, 150, 200, 250, 300, 400, 500 };
		wheel.animationCurves = new List<AnimationCurve>();
		for (int i = 0; i < 4; i++)
			wheel.animationCurves.Add(new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.8f, 1), new Keyframe(1, 1)));
		List<GameObject> segments = new List<GameObject>();
		foreach (int prize in wheel.prize)
		{
			GameObject segment = new GameObject(prize.ToString());
			segment.AddComponent<ColliderTriggered>();
			segment.transform.SetParent(wheelObject.transform);
			segments.Add(segment);
		}
		GameObject pointer = new GameObject("Pointer");

		new GameObject("OpenIAB").AddComponent<InAppBtn>();
		GameObject buyButton = new GameObject("BuyCoins");
		buyButton.AddComponent<IAPCaller>();

		GameObject blackBg = new GameObject("BlackBg");
		new GameObject("RewardPopup") { tag = "Aq_Finish" };
		new GameObject("ClaimButton") { tag = "Aq_Finish" };
		GameObject[] buttons = { new GameObject("SpinButton"), new GameObject("BackButton") };
		foreach (GameObject button in buttons)
			button.AddComponent<BoxCollider>().enabled = false;
		new GameObject("UIManager").AddComponent<UIManager>().Buttons = buttons;
		GameObject controller = new GameObject("SpinController");
		controller.AddComponent<SpinController>();

		Engine.RunFrame();
		Say("coins label shows " + text.text);
		wheelObject.SendMessage("StartSpinning");
		float start = Time.time;
		int gems = PlayerPrefs.GetInt("Gems");
		int under = -1;
		while (PlayerPrefs.GetInt("Gems") == gems)
		{
			// The physics: segment i lies under the pointer at i items of the wheel's angle.
			int now = (int)Math.Round(wheelObject.transform.eulerAngles.z / (360f / segments.Count)) % segments.Count;
			if (now != under)
				segments[now].SendMessage("OnCollisionEnter2D", new Collision2D(pointer));
			under = now;
			Engine.RunFrame();
		}
		Say("wheel stopped at " + wheelObject.transform.eulerAngles.z + " degrees after " + (Time.time - start).ToString("F2") + " s: prize " + ColliderTriggered.lastCollisionIsWith + ", Gems " + PlayerPrefs.GetInt("Gems") + ", TotalCoins " + PlayerPrefs.GetInt("TotalCoins") + ", label shows " + text.text);

		buyButton.SendMessage("OnMouseDown");
		Say("tapped buy coins: Gems " + PlayerPrefs.GetInt("Gems") + ", label shows " + text.text);

		controller.SendMessage("Close_All_Dialog");
		Say("Close_All_Dialog: BlackBg active " + blackBg.activeSelf + ", objects tagged Aq_Finish left " + GameObject.FindGameObjectsWithTag("Aq_Finish").Length + ", button colliders enabled " + string.Join(" ", buttons.Select(b => b.GetComponent<BoxCollider>().enabled)));
	}

	static void Game()
	{
		// A 3 x 3 board; the board marks (0, 0), (0, 2) and (1, 1) as the hint, two of them sharing x.
		for (int x = 0; x < 3; x++)
		{
			for (int y = 0; y < 3; y++)
			{
				GameObject piece = new GameObject("Piece") { tag = "Item" };
				piece.transform.position = new Vector3(x, y, 0);
				GameObject sprite = new GameObject("Sprite");
				sprite.AddComponent<SpriteRenderer>().sortingOrder = x == y % 2 ? 2000 : 10;
				sprite.transform.SetParent(piece.transform);
			}
		}
		GameObject black = new GameObject("Black");
		black.AddComponent<SpriteRenderer>().enabled = false;
		GameObject hand = new GameObject("Hand");
		hand.transform.position = new Vector3(5, 5, 0);
		hand.AddComponent<SpriteRenderer>().enabled = false;
		hand.AddComponent<HandIndicator>();

		Engine.RunFrame();
		// As the board does once its pieces are laid out.
		PlayerPrefs.SetInt("isItemsAvailable", 1);
		Frames(3);
		Say("hint hand at " + hand.transform.position + ", axis " + PlayerPrefs.GetString("WhichAxisAreSame") + ", hand shown " + hand.GetComponent<SpriteRenderer>().enabled + ", Black shown " + black.GetComponent<SpriteRenderer>().enabled);
		Frames(25);
		Say("hint hand 0.5 s later at " + hand.transform.position);
		Frames(25);
		Say("hint hand 1 s later at " + hand.transform.position);

		float start = Time.time;
		SpriteRenderer eye = new GameObject("Eye").AddComponent<SpriteRenderer>();
		eye.gameObject.AddComponent<Eye_Blinking>();
		SpriteRenderer lamp = new GameObject("Lamp").AddComponent<SpriteRenderer>();
		lamp.gameObject.AddComponent<SpriteOnOff>();
		Say("eye and lamp enabled: eye shown " + eye.enabled + ", lamp shown " + lamp.enabled);
		bool eyeShown = eye.enabled;
		bool lampShown = lamp.enabled;
		for (int i = 0; i < 200; i++)
		{
			Engine.RunFrame();
			string time = (Time.time - start).ToString("F2") + " s: ";
			if (eye.enabled != eyeShown)
				Say(time + "eye " + (eye.enabled ? "shown" : "hidden"));
			if (lamp.enabled != lampShown)
				Say(time + "lamp " + (lamp.enabled ? "shown" : "hidden"));
			eyeShown = eye.enabled;
			lampShown = lamp.enabled;
		}
	}
}
