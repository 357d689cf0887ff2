// The start: a short program doing the engine's part. It builds each scene the scripts name out of named
// objects with blank placeholder GUI textures (standing in for the engine's scenes), runs 60 frames a second
// and feeds the input typed on stdin, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using Kogarasi.WebView;
using UnityEngine;

public class Host
{
	public const string FirstScene = "Config";
	const float FrameTime = 1f / 60f;
	static readonly Vector2 DragStart = new Vector2(160f, 300f);
	public string scene;

	public Host()
	{
		// Engine.Reset clears Resources.prefabs, so PromoSet is registered after it. buildScene
		// must be set before LoadLevel, because LoadLevel calls it to build the scene.
		Engine.Reset();
		Engine.buildScene = Build;
		Resources.prefabs["PromoSet"] = PromoSet;
		Engine.LoadLevel(FirstScene);
	}

	public static void Main()
	{
		Host host = new Host();
		string line;
		// The loop ends at the end of stdin, when ReadLine gives null, or once a script calls
		// Application.Quit, which sets Application.quit.
		while (!Application.quit && (line = Console.ReadLine()) != null)
			host.Command(line);
	}

	public void Command(string line)
	{
		// Empty entries are dropped, so runs of spaces are harmless, and a blank line gives no
		// words, which the "" case ignores.
		string[] w = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (w.Length == 0 ? "" : w[0])
			{
				case "": break;
				case "tap": Tap(w[1]); break;
				case "drag": Drag(new Vector2(Number(w[1]), Number(w[2]))); break;
				// Gives one frame in which Input.GetButton is true for that name only.
				case "press": Frame(new Touch[0], w[1], null); break;
				case "key":
					if (w[1] == "escape") Frame(new Touch[0], null, KeyCode.Escape);
					else Console.WriteLine("unknown key " + w[1]);
					break;
				case "wait": Wait(Number(w[1])); break;
				case "open": Open(w[1]); break;
				case "show": Show(); break;
				// Awake runs inside LoadLevel, but Start and Update only run in a frame, so one
				// empty frame starts the new scene's scripts.
				case "load": Engine.LoadLevel(w[1]); Frame(new Touch[0], null, null); break;
				default: Console.WriteLine("unknown command " + w[0] + " (tap NAME, drag DX DY, press BUTTON, key escape, wait SECONDS, open URL, show, load SCENE)"); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			// A missing argument (w[1] past the end) gives IndexOutOfRangeException, and a number
			// that does not parse gives FormatException. Any other exception is not caught here.
			Console.WriteLine("cannot read: " + line);
		}
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse with a dot whatever the machine's locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// One frame with the input given, which is let go after it.
	public void Frame(Touch[] touches, string button, KeyCode? key)
	{
		Input.Set(touches, button, key);
		Engine.Frame(FrameTime);
		// Clearing right after the frame makes every touch, button or key last exactly one frame.
		Input.Set(new Touch[0], null, null);
	}

	public void Wait(float seconds)
	{
		// Rounds to whole frames: wait 0.5 gives 30 frames, wait 0.01 gives 1, and zero or a
		// negative time gives none. A quit stops it early.
		for (int i = (int)Math.Round(seconds * 60f); i > 0 && !Application.quit; i--)
			Frame(new Touch[0], null, null);
	}

	// A touch, so also the mouse, on the middle of the object's screen rect for one frame.
	public void Tap(string name)
	{
		GameObject g = GameObject.Find(name);
		// Find only returns active objects, and only an object with a GUITexture has a screen rect
		// to aim at.
		if (!g || !g.guiTexture)
		{
			Console.WriteLine("nothing to tap named " + name);
			return;
		}
		// The Input stub treats a first touch in the Began phase as mouse button 0 going down, so
		// both touch and mouse checks see the tap.
		Frame(new Touch[] { Finger(g, TouchPhase.Began) }, null, null);
	}

	// A finger on the middle of the object's screen rect, in the phase given.
	public static Touch Finger(GameObject g, TouchPhase phase)
	{
		Rect r = g.guiTexture.GetScreenRect();
		// Worked example: PlayBtn sits at (0.4, 0.14) with a 128 by 128 inset and zero scale. Its
		// rect starts at (512, 100.8), so the touch lands at (576, 164.8).
		return new Touch { position = new Vector2(r.x + r.width / 2f, r.y + r.height / 2f), phase = phase };
	}

	// A touch in the left half moved by the drag over half a second.
	public void Drag(Vector2 by)
	{
		// Runs 31 frames. Frame 0 begins at DragStart with no delta, and frames 1 to 30 each move
		// by/30, ending at DragStart + by. For example, drag 300 0 moves 10 pixels a frame and
		// ends at (460, 300).
		for (int i = 0; i <= 30; i++)
			Frame(new Touch[] { new Touch { position = DragStart + by * (i / 30f), deltaPosition = i == 0 ? Vector2.zero : by * (1f / 30f), phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved } }, null, null);
	}

	// The visible web view navigates, as when a link in it is tapped.
	public void Open(string url)
	{
		// Only the first visible view, in GameObject.all order, is sent the URL.
		foreach (WebViewBase view in WebViews())
			if (view.visible)
			{
				view.LoadURL(url);
				return;
			}
		Console.WriteLine("no web view is showing");
	}

	static List<WebViewBase> WebViews()
	{
		// Views on inactive objects are included; Open and Show keep only the visible ones.
		List<WebViewBase> views = new List<WebViewBase>();
		foreach (GameObject g in GameObject.all)
			foreach (Component c in g.components)
				if (c is WebViewBase) views.Add((WebViewBase)c);
		return views;
	}

	public void Show()
	{
		Console.WriteLine("scene " + scene);
		// Inactive objects are skipped. An object with no texture or text that sits at the origin
		// unturned prints nothing.
		foreach (GameObject g in GameObject.all)
		{
			if (!g.activeInHierarchy) continue;
			GUITexture t = g.guiTexture;
			TextMesh m = g.GetComponent<TextMesh>();
			Transform tr = g.transform;
			if (t) Console.WriteLine("texture " + g.name + " " + t.GetScreenRect() + " alpha " + t.color.a);
			else if (m) Console.WriteLine("text " + g.name + " \"" + m.text + "\"");
			else if (tr.position.sqrMagnitude > 0f || tr.eulerAngles.sqrMagnitude > 0f) Console.WriteLine("object " + g.name + " at " + tr.position + " turned " + tr.eulerAngles);
		}
		// GUI.labels holds what OnGUI drew in the last frame, because the engine clears it before
		// each OnGUI pass.
		foreach (string label in GUI.labels) Console.WriteLine("label " + label);
		foreach (WebViewBase view in WebViews())
			if (view.visible) Console.WriteLine("web view " + view.GetType().Name + " showing " + view.url);
	}

	/// <summary>
	/// Zero scale makes the screen rect's size just the pixel inset, while x and y are fractions of
	/// the screen. An optional parent lets a whole page be hidden together.
	/// </summary>
	static GameObject Tex(string name, float x, float y, float width, float height, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0f);
		g.transform.localScale = Vector3.zero;
		g.AddComponent<GUITexture>().pixelInset = new Rect(0f, 0f, width, height);
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	static GameObject Thing(string name, float x, float y, float z, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	void Build(string name)
	{
		// Engine.LoadLevel calls this while it holds back Awake, so fields set right after an
		// AddComponent below are in place before that script's Awake.
		scene = name;
		Console.WriteLine("scene " + name + " loaded");
		int level;
		if (name == FirstScene) BuildConfig();
		else if (name == "MenuPage") BuildMenu();
		else if (name == "StorePage") BuildStore();
		else if (name == "SelectLevelPage") BuildMission();
		else if (name == "Loading") BuildLoading();
		else if (name.StartsWith("level") && int.TryParse(name.Substring(5), out level) && level >= 1 && level <= 8) BuildLevel();
		else if (name != "SettingPage" && name != "LevelCompletePage" && name != "GameWin") Console.WriteLine("no scene named " + name);
	}

	static void BuildConfig()
	{
		// Awake runs in the order scripts were added, so LoadXML has read the config before the
		// other scripts here wake.
		GameObject config = new GameObject("GameConfig");
		config.AddComponent<LoadXML>();
		config.AddComponent<gameConfigs>();
		config.AddComponent<WebViewTest>();
		config.AddComponent<WebViewBehavior>();
		config.AddComponent<WebViewBehavior2>();
		config.AddComponent<Analytics>();
	}

	static void BuildMenu()
	{
		Tex("MenuBg", 0f, 0f, 1280f, 720f);
		Tex("Dummy", 0f, 0f, 1280f, 720f);
		Tex("Bgblood", 0f, 0f, 1280f, 720f);
		Tex("Title_1", 0.2f, 0.58f, 640f, 160f);
		Tex("Title_2", 0.215f, 0.53f, 600f, 60f);
		Tex("bloodTitlePage", 0.15f, 0.5f, 512f, 256f);
		Tex("TxtThree", 0.6f, 0.45f, 256f, 64f);
		Tex("PlayBtn", 0.4f, 0.14f, 128f, 128f);
		Tex("PlayBtnRing", 0.4f, 0.14f, 128f, 128f);
		Tex("SettingsBtn", 0.82f, 0.36f, 80f, 80f);
		Tex("store", 0.81f, 0.23f, 80f, 80f);
		Tex("MGames", 0.82f, 0.1f, 80f, 80f);
		Tex("Google", 0.07f, 0.06f, 64f, 64f);
		Tex("Achivements", 0.033f, 0.04f, 64f, 64f);
		Tex("FbBtn", 0.094f, 0.05f, 64f, 64f);
		Tex("LBoard", 0.31f, 0.04f, 64f, 64f);
		new GameObject("Menu").AddComponent<MenuPage>();
	}

	static GameObject PromoSet()
	{
		// Each Instantiate of the PromoSet prefab builds fresh objects. Both textures sit under
		// the set, so destroying or hiding the set takes them too.
		GameObject set = new GameObject("PromoSet");
		Tex("promo", 0.1f, 0.4f, 640f, 320f, set);
		Tex("promoClose", 0.8f, 0.85f, 64f, 64f, set);
		set.AddComponent<promoFun>();
		return set;
	}

	static void BuildStore()
	{
		Tex("StoreBg", 0f, 0f, 1280f, 720f);
		Tex("BoardBg", 0.25f, 0.1f, 640f, 426f);
		Tex("Title", 0.37f, 0.8f, 366f, 142f);
		Tex("NoAdsBtn", 0.27f, 0.22f, 284f, 400f);
		Tex("LUnlockBtn", 0.495f, 0.22f, 284f, 400f);
		Tex("NoAdsBuyBtn", 0.3f, 0.16f, 213f, 91f);
		Tex("LUnlockBuyBtn", 0.522f, 0.16f, 213f, 91f);
		Tex("SoundBtn", 0.65f, 0.78f, 128f, 128f);
		Tex("HomeBtn", 0.75f, 0.78f, 134f, 128f);
		Tex("MoreGameBtn", 0.86f, 0.78f, 128f, 128f);
		Tex("BackBtn", 0f, 0.82f, 213f, 116f);
		new GameObject("Store").AddComponent<Store>();
	}

	static void BuildMission()
	{
		Tex("AMissionBg", 0f, 0f, 1280f, 720f);
		Tex("SMissionBtn", 0.4f, 0.3f, 232f, 94f);
		new GameObject("Mission").AddComponent<SavingMission>().levelNum = 1;
	}

	static void BuildLoading()
	{
		BribeviaLoading spinner = Thing("Spinner", 0f, 0f, 5f).AddComponent<BribeviaLoading>();
		spinner.timuzlogo = Tex("timuzlogo", 0.35f, 0.5f, 384f, 192f);
		// A GUITexture starts at alpha 0.5, so this makes the logo fully opaque.
		spinner.timuzlogo.guiTexture.color.a = 1f;
		spinner.loadingTxt = new GameObject("LoadingTxt").AddComponent<TextMesh>();
		new GameObject("Loader").AddComponent<Loading>();
	}

	static void BuildLevel()
	{
		Tex("ShootingBtn", 0.85f, 0.2f, 106f, 106f);
		Tex("ZommingBtn", 0.85f, 0.45f, 106f, 106f);
		Tex("BulletReloadBtn", 0.72f, 0.1f, 75f, 75f);
		Tex("GunChangeBtn", 0.72f, 0.3f, 85f, 85f);
		Tex("PausePageBtn", 0.92f, 0.85f, 85f, 85f);
		Tex("HealthBar", 0.02f, 0.9f, 100f, 25f);
		Tex("HealthSymbol", 0f, 0.85f, 64f, 64f);
		// The pause textures are children of PausePage, so deactivating it hides them all, since
		// activeInHierarchy follows the parent.
		GameObject page = new GameObject("PausePage");
		Tex("PausePageBg", 0.15f, 0f, 914f, 711f, page);
		Tex("PHomeBtn", 0.2f, 0.5f, 160f, 134f, page);
		Tex("PMoreGameBtn", 0.35f, 0.5f, 160f, 134f, page);
		Tex("PRestBtn", 0.5f, 0.5f, 160f, 128f, page);
		Tex("PSoundBtn", 0.65f, 0.5f, 150f, 139f, page);
		Tex("PCloseBtn", 0.2f, 0.15f, 160f, 160f, page);

		GameObject player = Thing("Player", 0f, 1f, 0f);
		player.AddComponent<FPSController>();
		GunHanddle guns = player.AddComponent<GunHanddle>();
		// guns and gunCamera are set before GunHanddle's deferred Awake sizes its bullet counts
		// from guns.
		guns.guns = new GameObject[] { Thing("Rifle", 0.3f, 0.8f, 0.5f, player), Thing("Shotgun", 0.3f, 0.8f, 0.5f, player) };
		guns.gunCamera = Thing("Camera", 0f, 0f, 0f, player).AddComponent<Camera>();
		player.AddComponent<FPSInputController>();
		player.AddComponent<zombiehealth>();
		SphereCollider reach = player.AddComponent<SphereCollider>();
		reach.isTrigger = true;
		// A zombie's sphere has the default radius 0.5, so it touches this trigger when its centre
		// is under 2.5 away. Physics.Step then sends OnTriggerStay to both sides.
		reach.radius = 2f;
		// The zombies stand at z = 2, 6 and 10, straight ahead of the unturned player. A level
		// shot from (0, 1, 0) skips the player's own sphere, which the ray starts in, and hits
		// Zombie1 at distance 1.5. Zombie1 also overlaps the trigger from the start.
		for (int i = 1; i <= 3; i++)
			Thing("Zombie" + i, 0f, 1f, 4f * i - 2f).AddComponent<SphereCollider>().gameObject.tag = "Enemy";
		new GameObject("ZombieTarget").AddComponent<ZombieTarget>().ZombiesTarget = 3;
		Thing("Pickup", 2f, 0.5f, 3f).AddComponent<rotateMe>();
	}
}
