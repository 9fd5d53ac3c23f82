// The project's start: plays the engine's part for the game's first scene, the main menu. It
// builds the menu's objects as the scene holds them, runs frames, clicks the button named on the
// command line (Play unless one is named) and prints what followed.
using System;
using System.Linq;
using UnityEngine;

public static class MainMenu
{
	// The camera with MainMenuScene, the Play, FeedBack and MoreApps buttons in its view, and the
	// hidden rate-us dialog with its Yes and No.
	public static MainMenuScene Build()
	{
		GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		MainMenuScene menu = cam.AddComponent<MainMenuScene>();
		menu.Click = new AudioClip { name = "Click" };
		menu.PlayButton = Button("Play", -3, 1);
		menu.FeedBack = Button("FeedBack", 0, 1);
		menu.MoreApps = Button("MoreApps", 3, 1);
		menu.rateUsDialoge = new GameObject("RateUs");
		menu.yes = Button("Yes", -1.5f, -2);
		menu.No = Button("No", 1.5f, -2);
		menu.yes.transform.parent = menu.No.transform.parent = menu.rateUsDialoge.transform;
		menu.rateUsDialoge.SetActive(false);
		return menu;
	}

	public static GameObject Button(string name, float x, float y)
	{
		GameObject button = new GameObject(name);
		button.transform.position = new Vector3(x, y, 10);
		button.transform.localScale = new Vector3(2, 1, 0.2f);
		button.AddComponent<Collider>();
		return button;
	}

	public static void Click(GameObject button) => Engine.Click(Camera.main.WorldToScreenPoint(button.transform.position));

	static int Main(string[] args)
	{
		string name = args.Length > 0 ? args[0] : "Play";
		Engine.Reset();
		Build();
		Engine.Frame();
		GameObject button = GameObject.Find(name);
		if (button == null)
		{
			Console.WriteLine("No button " + name + " on the main menu; try Play, FeedBack or MoreApps.");
			return 1;
		}
		int seen = Engine.log.Count;
		Click(button);
		Console.WriteLine("Clicked " + name + "; what followed:");
		foreach (string entry in Engine.log.Skip(seen))
			Console.WriteLine("  " + entry);
		return 0;
	}
}
