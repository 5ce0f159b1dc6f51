// The host's part: builds each level's objects in code as a scene would, steps the frames on a 1920x1080
// screen and plays as a player would.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// One texture serves as both each cube's face and its lock field, so every chooser cube starts
	/// out locked, as in the tests' locked-cube case.
	/// </summary>
	static readonly Texture2D locked = new Texture2D { name = "lock" }, blank = new Texture2D { name = "blank" };
	static bool loaded;

	static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	/// <summary>
	/// Engine.Step calls this through onLevel after removing every object, so each level is built
	/// into an empty scene; setting loaded lets Next stop waiting.
	/// </summary>
	static void Build(int level)
	{
		loaded = true;
		// Index 3 gives "level 1" and index 5 gives "level 3"; in the tests a cube whose loadlevel
		// is 3 also loads index 5.
		Application.loadedLevelName = level < 3 ? new[] { "splash", "menu", "chooser" }[level] : "level " + (level - 2);
		Console.WriteLine($"level {level} loaded: {Application.loadedLevelName}");
		if (level == 0)
			Add<Renderer>("splash").gameObject.AddComponent<tk>();
		else if (level == 1)
		{
			Add<startbutton>("start");
			var newGame = Add<GUITexture>("new game").gameObject.AddComponent<startnewgame>();
			newGame.textura = newGame.texturaover = blank;
		}
		else if (level == 2)
		{
			var chooser = Add<scenes>("chooser");
			chooser.cube = new Transform[3];
			chooser.textures = new Texture[3];
			for (int i = 0; i < 3; i++)
			{
				var cube = Add<chooseLevel>((i + 1).ToString());
				cube.gameObject.AddComponent<Renderer>().material.mainTexture = locked;
				cube.@lock = locked;
				cube.loadlevel = i + 1;
				chooser.cube[i] = cube.transform;
				chooser.textures[i] = new Texture2D { name = "level " + (i + 1) };
			}
			Add<QualatraVideoAds>("QualatraVideoAds");
		}
		else
		{
			var camera = new GameObject("Main Camera") { tag = "MainCamera" };
			camera.AddComponent<Camera>();
			camera.AddComponent<clickdetecting>();
			var particle = Add<ParticleAnimator>("particle").gameObject;
			var container = new GameObject("Container").transform;
			var tags = new[] { "red", "red", "red", "blue", "blue", "red" };
			for (int i = 0; i < tags.Length; i++)
			{
				var piece = new GameObject("piece " + i) { tag = tags[i] };
				piece.transform.parent = container;
				// Pieces sit 0.8 apart in two rows of three: pieces 0 to 2 are the red bottom row
				// at y 0, and pieces 3 to 5 (blue, blue, red) are the row at y 0.8.
				piece.transform.position = new Vector3(i % 3 * 0.8f, i / 3 * 0.8f, 0);
				piece.AddComponent<Renderer>().material.color = tags[i] == "red" ? new Color(1, 0, 0, 1) : new Color(0, 0, 1, 1);
				piece.AddComponent<Rigidbody>();
				piece.AddComponent<AudioSource>();
				piece.AddComponent<ballsound>().collisionSound = new AudioClip { length = 0.3f };
				var chain = piece.AddComponent<chack>();
				chain.particle = particle;
				chain.enabled = false;
			}
			var next = Add<nextlevel>("next level");
			next.guiSkin = new GUISkin();
			next.nextLevelTexture = new Texture2D { name = "next" };
			var back = Add<backtomenu>("back");
			back.guiSkin = new GUISkin();
			back.backtomenuTexture = new Texture2D { name = "back" };
			Add<Animation>("mini-mon_1_animations").transform.parent = Add<animateObject>("character").transform;
		}
	}

	// Steps until a level is loaded, then one frame of it, and shows what the GUI drew.
	static void Next()
	{
		loaded = false;
		// The cap of 1000 frames, 20 s at 0.02 s each, ends the wait if no load ever comes.
		for (int i = 0; !loaded && i < 1000; i++) Engine.Step();
		// A level is built at the end of a Step, so this extra frame is the first in which its
		// scripts run Awake, Start, Update and OnGUI.
		Engine.Step();
		foreach (var line in GUI.drawn) Console.WriteLine("  drew " + line);
	}

	static void Main()
	{
		Engine.onLevel = Build;
		Application.LoadLevel(0);
		// The first Next builds the splash; the second waits for the splash script to ask for the
		// menu.
		Next();
		Next();
		Engine.Click(GameObject.Find("start"));
		Next();
		Engine.Click(GameObject.Find("1"));
		Next();
		var pieces = GameObject.Find("Container").transform;
		// Clicking piece 0 should take the whole red bottom row, which leaves three pieces.
		Engine.Click(pieces.Cast<Transform>().First().gameObject);
		// 60 frames are 1.2 s, which is longer than the half-second wait before clickdetecting
		// destroys each piece.
		for (int i = 0; i < 60; i++) Engine.Step();
		Console.WriteLine($"  pieces left: {pieces.Cast<Transform>().Count()}, clickdetecting.destroyed: {clickdetecting.destroyed}");
		// Step holds a GUI click until the next frame's OnGUI and then clears it, so Next both
		// delivers the click and waits for the load it causes.
		Engine.GuiClick(940, 840);
		Next();
		Engine.GuiClick(510, 150);
		Next();
		Engine.KeyUp(KeyCode.Escape);
		Next();
	}
}
