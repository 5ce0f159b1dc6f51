using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	static readonly Color red = new Color(1, 0, 0, 1), blue = new Color(0, 0, 1, 1);

	/// <summary>
	/// Xunit makes a new instance for each test, so this reset runs before every test.
	/// </summary>
	public JobTests() { Engine.Reset(); }

	static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	static void Steps(int frames, float dt = 0.02f) { for (int i = 0; i < frames; i++) Engine.Step(dt); }

	/// <summary>
	/// Three ad setups: none at all; an object whose QualatraVideoAds answers at once with false;
	/// or a bare object, so the request message reaches no script and no answer ever comes.
	/// </summary>
	static void Ad(bool present, bool answers)
	{
		if (present && answers) Make<QualatraVideoAds>("QualatraVideoAds");
		else if (present) new GameObject("QualatraVideoAds");
	}

	static chooseLevel Cube(string name, Texture texture, Texture locked, int level)
	{
		var cube = Make<chooseLevel>(name);
		cube.gameObject.AddComponent<Renderer>().material.mainTexture = texture;
		cube.@lock = locked;
		cube.loadlevel = level;
		return cube;
	}

	/// <summary>
	/// The camera is tagged MainCamera so Camera.main finds it, and it carries the clickdetecting
	/// script used for removing pieces.
	/// </summary>
	static (Transform, GameObject) Level()
	{
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<clickdetecting>();
		return (new GameObject("Container").transform, Make<ParticleAnimator>("particle").gameObject);
	}

	static GameObject Piece(Transform container, GameObject particle, string tag, Color color, float x, float y)
	{
		var piece = new GameObject("piece") { tag = tag };
		piece.transform.parent = container;
		piece.transform.position = new Vector3(x, y, 0);
		piece.AddComponent<Renderer>().material.color = color;
		piece.AddComponent<Rigidbody>();
		var chain = piece.AddComponent<chack>();
		chain.particle = particle;
		chain.enabled = false;
		return piece;
	}

	[Fact]
	public void SplashFadesInAndOutThenLoadsTheMenu()
	{
		var splash = Make<Renderer>("splash");
		splash.gameObject.AddComponent<tk>();
		float top = 0;
		// Stopping at 10 s of game time, which is 500 frames, makes a splash that never loads fail
		// instead of looping forever.
		while (Application.loadedLevel == 0 && Time.time < 10) { Engine.Step(); top = Math.Max(top, splash.material.color.a); }
		Assert.Equal(1, Application.loadedLevel);
		Assert.InRange(top, 0.93f, 0.96f);
		Assert.True(splash.material.color.a <= 0.01f);
	}

	[Fact]
	public void StartButtonShowsTheCreditAndLoadsTheChooser()
	{
		var start = Make<startbutton>("start");
		Steps(1);
		// On the default 1920x1080 screen, 1030 is 1080 minus the label's height of 50, and 960 is
		// half of 1920.
		Assert.Contains("label (10, 1030, 960, 50) Images Courtesy NASA/JPL-Caltech", GUI.drawn);
		Engine.Click(start.gameObject);
		Steps(1);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void ChooserUnlocksTheSavedLevelsAndEscapeGoesBack()
	{
		var locked = new Texture2D();
		var textures = new Texture[] { new Texture2D(), new Texture2D(), new Texture2D(), new Texture2D() };
		var roots = textures.Select(t => Make<Renderer>("cube")).ToArray();
		var menu = Make<scenes>("menu");
		// Each cube entry is a child "face" whose parent holds the Renderer, so checking
		// mainTexture on the roots shows the change reaches the parent.
		menu.cube = roots.Select(r => { r.material.mainTexture = locked; var face = new GameObject("face").transform; face.parent = r.transform; return face; }).ToArray();
		menu.textures = textures;
		menu.debugOn = true;
		menu.freeLevel = 2;
		Steps(1);
		Assert.Equal(2, PlayerPrefs.GetInt("killredlevel"));
		// With freeLevel 2, indices 0 to 2 get their own textures and index 3 keeps the lock, so
		// the saved value is 2.
		Assert.Equal(new[] { textures[0], textures[1], textures[2], locked }, roots.Select(r => r.material.mainTexture));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Engine.KeyUp(KeyCode.Escape);
		Steps(1);
		Assert.Equal(1, Application.loadedLevel);
	}

	/// <summary>
	/// The scene index is loadlevel plus 2, so 3 loads 5. The one case that stays at 0 is cube "2"
	/// with an ad object that never answers; cube "1" loads even then.
	/// </summary>
	[Theory, InlineData(false, false, "2", 5), InlineData(true, true, "2", 5), InlineData(true, false, "2", 0), InlineData(true, false, "1", 5)]
	public void UnlockedCubeLoadsItsLevel(bool adObject, bool adAnswers, string name, int level)
	{
		Ad(adObject, adAnswers);
		// The face texture differs from the lock texture, so the cube counts as unlocked.
		var cube = Cube(name, new Texture2D(), new Texture2D(), 3);
		Steps(1);
		Engine.Click(cube.gameObject);
		Steps(1);
		Assert.Equal(level, Application.loadedLevel);
	}

	[Fact]
	public void LockedCubeIgnoresTheClickUnlessTestApp()
	{
		var locked = new Texture2D();
		// The face is the lock texture itself, so the first click is ignored until testApp is set.
		var cube = Cube("2", locked, locked, 3);
		Steps(1);
		Engine.Click(cube.gameObject);
		Steps(1);
		Assert.Equal(0, Application.loadedLevel);
		cube.testApp = true;
		Engine.Click(cube.gameObject);
		Steps(1);
		Assert.Equal(5, Application.loadedLevel);
	}

	/// <summary>
	/// From level 4 the button loads 5, unless an ad object is present but never answers, and then
	/// the level stays at 4.
	/// </summary>
	[Theory, InlineData(false, false, 5), InlineData(true, true, 5), InlineData(true, false, 4)]
	public void NextLevelButtonLoadsTheFollowingLevel(bool adObject, bool adAnswers, int level)
	{
		Ad(adObject, adAnswers);
		Application.loadedLevel = 4;
		Make<nextlevel>("next").guiSkin = new GUISkin();
		Engine.GuiClick(900, 840);
		Steps(1);
		Assert.Equal(level, Application.loadedLevel);
	}

	[Fact]
	public void BackToMenuButtonIsScaledToTheScreen()
	{
		Screen.width = 1280;
		Screen.height = 720;
		Make<backtomenu>("back").guiSkin = new GUISkin();
		// On 1280x720, (700, 120) misses the back button and (300, 100) hits it.
		Engine.GuiClick(700, 120);
		Steps(1);
		Assert.Equal(0, Application.loadedLevel);
		Engine.GuiClick(300, 100);
		Steps(1);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void IconButtonLoadsLevel16()
	{
		Make<IconBacktomenu>("icon").guiSkin = new GUISkin();
		Engine.GuiClick(1100, 100);
		Steps(1);
		Assert.Equal(16, Application.loadedLevel);
	}

	[Fact]
	public void FireTextureIsPlacedByTheScreen()
	{
		var fire = Make<GUITexture>("fire");
		fire.gameObject.AddComponent<GUITexturePlacingFire>();
		Steps(1);
		// 640 and 360 are a third of the default 1920 and 1080.
		Assert.Equal(new Rect(640, 360, 200, 50), fire.pixelInset);
	}

	/// <summary>
	/// The loop runs ten 0.1 s frames per expected clip, which is one second each, matching the
	/// stub's one-second clips. An empty list still splits into one entry, so the "1" case steps
	/// one second and expects that nothing plays. The emo_07 and idle_01 clips never appear.
	/// </summary>
	[Theory, InlineData("main", 3, "walk_01 run_02 run_03 jump_03 death_02 up_02 action_04 walk_01"), InlineData("level", 5, "walk_01 run_02 walk_01"), InlineData("1", 5, "")]
	public void CharacterPlaysTheClipsOfItsLevelInTurn(string scene, int level, string clips)
	{
		Application.loadedLevelName = scene;
		Application.loadedLevel = level;
		var mon = Make<Animation>("mini-mon_1_animations");
		mon.transform.parent = Make<animateObject>("character").transform;
		var all = "walk_01 run_02 run_03 emo_07 jump_03 death_02 up_02 action_04 idle_01".Split(' ');
		var seen = new System.Collections.Generic.List<string>();
		for (int i = 0; i < clips.Split(' ').Length * 10; i++)
		{
			Engine.Step(0.1f);
			// IsPlaying also starts any queued clip whose turn has come, so this poll is what
			// moves the queue along.
			var now = all.FirstOrDefault(mon.IsPlaying);
			// Only changes of clip are recorded, so a clip that plays twice in a row counts once,
			// while walk_01 reappears at the end of the main sequence.
			if (now != null && now != seen.LastOrDefault()) seen.Add(now);
		}
		Assert.Equal(clips, string.Join(" ", seen));
	}

	[Fact]
	public void CollisionPlaysTheClipAtFallingVolumes()
	{
		var source = Make<AudioSource>("ball");
		var ball = source.gameObject.AddComponent<ballsound>();
		ball.collisionSound = new AudioClip { length = 0.1f };
		Steps(1);
		var volumes = new float[4];
		for (int i = 0; i < volumes.Length; i++)
		{
			Engine.Collide(ball.gameObject);
			Assert.True(source.isPlaying);
			volumes[i] = source.volume;
			// Ten frames are 0.2 s, longer than the 0.1 s clip, so each collision comes after the
			// sound has stopped.
			Steps(10);
		}
		Assert.Same(ball.collisionSound, source.clip);
		// The volume drops from 0.7 to 0.4 to 0.2 and then stays at 0.2.
		Assert.Equal(new[] { 0.7f, 0.4f, 0.2f, 0.2f }, volumes);
		// volumeUp is static and Engine.Reset does not clear it, so it is set back to false before
		// the test ends.
		ballsound.volumeUp = true;
		Engine.Collide(ball.gameObject);
		Assert.Equal(0.7f, source.volume);
		ballsound.volumeUp = false;
		Engine.Collide(ball.gameObject);
		Engine.Collide(ball.gameObject);
		Assert.Equal(0.4f, source.volume);
	}

	[Fact]
	public void ClickOnAPieceExplodesItsRowOfTheSameTag()
	{
		var (container, particle) = Level();
		var xs = new[] { 0f, 0.8f, 1.6f };
		var row = xs.Select(x => Piece(container, particle, "red", red, x, 0)).ToArray();
		var other = Piece(container, particle, "blue", blue, 0, 0.8f);
		// destroyed is static and never reset, so the test checks how much it grows instead of its
		// absolute value.
		int before = clickdetecting.destroyed;
		Steps(1);
		Engine.Click(row[0]);
		// Forty frames are 0.8 s, past the half-second wait before each piece is destroyed.
		Steps(40);
		Assert.Equal(before + 3, clickdetecting.destroyed);
		Assert.All(row, piece => Assert.DoesNotContain(piece, Engine.objects));
		Assert.Contains(other, Engine.objects);
		var clones = Engine.objects.Where(g => g.name == "particle(Clone)").ToList();
		// Each removed piece leaves one particle clone at its x position, with every colour in its
		// animation set to the piece's red.
		Assert.All(xs, x => Assert.Contains(clones, c => c.transform.position.x == x && c.GetComponent<ParticleAnimator>().colorAnimation.All(k => k.Equals(red))));
	}

	[Fact]
	public void ChainRules_LonePieceIgnoresTheClick_PausedTimeCountsButRemovesNone()
	{
		var (container, particle) = Level();
		var lone = Piece(container, particle, "red", red, 0, 0);
		var pair = new[] { Piece(container, particle, "blue", blue, 5, 0), Piece(container, particle, "blue", blue, 5.8f, 0) };
		int before = clickdetecting.destroyed;
		Steps(1);
		Engine.Click(lone);
		Steps(40);
		Assert.Equal(before, clickdetecting.destroyed);
		Assert.Contains(lone, Engine.objects);
		// With timeScale 0, deltaTime and therefore Time.time stop, so the half-second waits never
		// finish. The count still rises by 2, but both pieces stay.
		Time.timeScale = 0;
		Engine.Click(pair[0]);
		Steps(40);
		Assert.Equal(before + 2, clickdetecting.destroyed);
		Assert.All(pair, piece => Assert.Contains(piece, Engine.objects));
	}

	[Fact]
	public void ClickPlaysTheSoundThenRemovesTheObject()
	{
		var source = Make<AudioSource>("click");
		source.clip = new AudioClip { length = 1 };
		source.gameObject.AddComponent<click>();
		// Frames here are 0.05 s, so the object is still present 0.05 s after the click and gone
		// by 0.15 s.
		Steps(1, 0.05f);
		Engine.Click(source.gameObject);
		Assert.True(source.isPlaying);
		Steps(1, 0.05f);
		Assert.Contains(source.gameObject, Engine.objects);
		Steps(2, 0.05f);
		Assert.DoesNotContain(source.gameObject, Engine.objects);
	}

	[Fact]
	public void GuiTextTakesTheColour()
	{
		var text = Make<GUIText>("text");
		text.gameObject.AddComponent<guitextcolor>().color = red;
		Steps(1);
		Assert.Equal(red, text.material.color);
	}

	[Fact]
	public void NewGameButtonSwapsTexturesAndEscapeClearsTheStatus()
	{
		var texture = Make<GUITexture>("new game");
		var button = texture.gameObject.AddComponent<startnewgame>();
		button.textura = new Texture2D();
		button.texturaover = new Texture2D();
		PlayerPrefs.SetInt("Status Start", 1);
		Steps(1);
		// The finger messages are sent directly, because the stub engine has no touch input that
		// would raise them.
		texture.gameObject.SendMessage("FingerOver");
		Assert.Same(button.texturaover, texture.texture);
		texture.gameObject.SendMessage("FingerExit");
		Assert.Same(button.textura, texture.texture);
		Engine.KeyUp(KeyCode.Escape);
		Steps(1);
		Assert.Equal(0, PlayerPrefs.GetInt("Status Start"));
	}
}
