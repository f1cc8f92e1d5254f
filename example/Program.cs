// Starts the game at its menu on the engine stand-in. It does the engine's part: builds the menu
// scene in code (no scene files, blank textures and sounds), presses and releases the mouse over
// each button named on the command line, runs the frames, and prints what the player would see.
// Arguments Key=Value are saved progress (PlayerPrefs) set before the scene starts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Three rivals per mission in array order: mission index m takes entries m*3 to m*3+2, so the
	/// second mission (m = 1) gets entries 3, 4 and 5.
	/// </summary>
	static readonly string[] Rivals = { "Gwen", "Tom", "Tonya", "Mike", "Julia", "Lisa", "Peter", "Aletha", "Robert", "Maria", "Greg", "Misty", "Diana", "Drew", "Josef" };
	static readonly string[] MainButtons = { "Missions", "Challenges", "Time", "Garage", "Achivements", "Leads", "Settings", "Help", "Exit" };
	/// <summary>
	/// Only these prefs are compared before and after a tap, so a change to any other key goes
	/// unreported.
	/// </summary>
	static readonly string[] Keys = { "Mission", "Money", "Rank", "MyScore", "HasCar", "Boss", "SelectedIndex", "MenuStatus", "PlayerName", "WinStatus", "1stCar", "McLarenBought", "CobraBought" };
	static readonly List<GameObject> buttons = new List<GameObject>();
	static readonly List<GameObject> panels = new List<GameObject>();
	static readonly List<KeyValuePair<Animation, string>> clips = new List<KeyValuePair<Animation, string>>();
	/// <summary>
	/// Pairs that were playing at the last poll, so a clip is reported once when it starts, not on
	/// every frame it runs.
	/// </summary>
	static readonly HashSet<KeyValuePair<Animation, string>> playing = new HashSet<KeyValuePair<Animation, string>>();
	static readonly List<string> started = new List<string>();
	/// <summary>
	/// Set in BuildMenu before Panel needs it; Press reads its AudioSource to detect the click
	/// sound.
	/// </summary>
	static GUIManagerJS gui;

	static void Main(string[] args)
	{
		// Split with a limit of 2 keeps any further '=' inside the value; an argument without '='
		// is a button name, pressed in order below.
		foreach (string[] pair in args.Where(a => a.Contains('=')).Select(a => a.Split('=', 2)))
		{
			int number;
			// A value that parses as a number is stored as an int ("Mission=2"), so a
			// numeric-looking name like "007" becomes int 7.
			if (int.TryParse(pair[1], out number)) PlayerPrefs.SetInt(pair[0], number);
			else PlayerPrefs.SetString(pair[0], pair[1]);
		}
		// Prefs must be set first, since the mission buttons read Mission while they are built.
		BuildMenu();
		Engine.Frame();
		// activeInHierarchy lists only panels actually visible, so a mission under the hidden
		// Missions panel is left out.
		Console.WriteLine("menu started; shown: " + string.Join(", ", panels.Where(p => p.activeInHierarchy).Select(p => p.name)));
		foreach (string name in args.Where(a => !a.Contains('='))) Press(name);
	}

	static void BuildMenu()
	{
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		PlayFX fx = camera.AddComponent<PlayFX>();
		fx.click = new AudioClip(); fx.buy = new AudioClip(); fx.crash = new AudioClip();

		GameObject manager = new GameObject("GUIManager");
		manager.AddComponent<AudioSource>();
		gui = manager.AddComponent<GUIManagerJS>();
		manager.AddComponent<InputManagerJS>();
		gui.ButtonFX = new AudioClip();
		gui.FemaleNames = new[] { "Anna", "Kate", "Mia" };
		gui.MaleNames = new[] { "Jack", "Sam", "Leo" };
		gui.BottomBar = new GameObject("BottomBar");
		gui.BottomBar.AddComponent<DownAnim>();
		Clips(gui.BottomBar, "BottomBarDown", "BottomBar");

		// MainMenu gets no Back button; it must exist before any panel with one, because Panel
		// hands it to each GoBack.
		gui.MainMenu = Panel("MainMenu", false);
		for (int i = 0; i < MainButtons.Length; i++)
			Button(MainButtons[i], gui.MainMenu, i % 5 * 3 - 6, i < 5 ? 1.5f : -1.5f, "MainButtons")
				.AddComponent<ChangeTex>().textures = new Texture[] { new Texture2D(1, 1), new Texture2D(1, 1) };
		gui.MainMenu.SetActive(true);

		// Five missions of three rivals, the third a boss; the saved Mission makes them Available.
		gui.Missions = Panel("Missions", true);
		// With no saved Mission, GetInt gives 0 and only the first mission is Available; Mission=2
		// tags missions m = 0, 1 and 2.
		for (int m = 0; m < 5; m++)
		{
			GameObject mission = new GameObject("Mission " + (m + 1));
			mission.transform.parent = gui.Missions.transform;
			// Missions are not hidden themselves, only their parent, but they go in panels so
			// their own show and hide are reported.
			panels.Add(mission);
			for (int r = 0; r < 3; r++)
				Button(Rivals[m * 3 + r], mission, r * 3 - 3, 3 - m * 1.5f, m <= PlayerPrefs.GetInt("Mission") ? "Available" : "Unavailable")
					.AddComponent<DeactiveParent>().MissionParent = gui.Missions;
		}
		gui.Versus = Panel("Versus", true);
		Button("Race", gui.Versus, 0, -2);
		gui.ChellangeScreen = Panel("ChellangeScreen", true);
		// Both Race buttons share a name; Press takes the first one that is on screen, so the one
		// pressed depends on which panel is shown.
		Button("Race", gui.ChellangeScreen, 0, -2);
		gui.HelpGO = Panel("HelpGO", true);
		gui.SettingsGO = Panel("SettingsGO", true);
		gui.ExitDialog = Panel("ExitDialog", false);
		Button("Yes", gui.ExitDialog, -2, 0);
		Button("No", gui.ExitDialog, 2, 0);
	}

	/// <summary>A hidden panel, with a Back button that slides it out and brings the main menu and the bar back.</summary>
	static GameObject Panel(string name, bool withBack)
	{
		GameObject panel = new GameObject(name);
		// Hidden before its Back button is added, so that button's components get Awake and
		// OnEnable only when the panel is first shown.
		panel.SetActive(false);
		panels.Add(panel);
		if (withBack)
		{
			GoBack back = Button("Back", panel, 6, -4).AddComponent<GoBack>();
			// MissionParent is the panel itself, so Back acts on the panel that holds it.
			back.MainMenu = gui.MainMenu; back.Bar = gui.BottomBar; back.MissionParent = panel; back.isLast = true;
			Clips(back.gameObject, back.MoveBackAnim);
		}
		return panel;
	}

	static GameObject Button(string name, GameObject parent, float x, float y, string tag = "Untagged")
	{
		GameObject button = new GameObject(name) { tag = tag };
		button.transform.parent = parent.transform;
		button.transform.position = new Vector3(x, y, 10);
		button.AddComponent<BoxCollider>();
		button.AddComponent<Renderer>();
		// Press finds buttons through this list by name, in creation order.
		buttons.Add(button);
		return button;
	}

	static void Clips(GameObject go, params string[] names)
	{
		Animation animation = go.AddComponent<Animation>();
		foreach (string name in names)
		{
			// Half a second, well inside the 60 frames (one second at the default step) that Press
			// runs after the release.
			animation.AddClip(new AnimationClip { length = 0.5f }, name);
			clips.Add(new KeyValuePair<Animation, string>(animation, name));
		}
	}

	static void Press(string name)
	{
		// The truth test skips buttons destroyed when a level load unloaded the scene.
		GameObject button = buttons.FirstOrDefault(b => b && b.name == name && b.activeInHierarchy);
		Console.WriteLine("tap " + name + (button && button.tag != "Untagged" ? " (" + button.tag + ")" : ""));
		if (!button)
		{
			Console.WriteLine(buttons.Any(b => b && b.name == name) ? "  " + name + " is not on screen now" : "  no button named " + name + " in this scene");
			return;
		}
		// Snapshots taken before the tap; afterwards only differences from them are printed.
		int levels = Engine.levelsAsked.Count, clicks = gui.audio.played.Count;
		string race = Race(), url = Engine.urlOpened;
		// activeSelf rather than activeInHierarchy, so a panel counts by its own flag even while
		// its parent is hidden.
		List<GameObject> shown = panels.Where(p => p.activeSelf).ToList();
		bool quit = Engine.quitAsked;
		Dictionary<string, string> saved = Keys.ToDictionary(k => k, Pref);

		Vector2 point = Camera.main.WorldToScreenPoint(button.transform.position);
		Engine.MouseDown(point);
		Frame();
		// Read between press and release, so the pressed look is caught before the release frame
		// changes it.
		string pressed = Look(button);
		Engine.MouseUp(point);
		Frame();
		Console.WriteLine("  pressed: " + pressed + "; released: " + Look(button) + (gui.audio.played.Count > clicks ? "; click sound" : ""));
		for (int i = 0; i < 60; i++) Frame();

		foreach (string clip in started) Console.WriteLine("  clip played: " + clip);
		started.Clear();
		// The truth test leaves out panels destroyed by a level load, so they are reported as
		// neither shown nor hidden.
		Say("shows", panels.Where(p => p && p.activeSelf && !shown.Contains(p)));
		Say("hides", panels.Where(p => p && !p.activeSelf && shown.Contains(p)));
		if (Race() != race) Console.WriteLine("  race: " + Race());
		// Skip prints only the loads asked during this tap.
		foreach (string level in Engine.levelsAsked.Skip(levels)) Console.WriteLine("  level asked: " + level + " (the menu scene is unloaded)");
		if (Engine.urlOpened != url) Console.WriteLine("  URL opened: " + Engine.urlOpened);
		if (Engine.quitAsked && !quit) Console.WriteLine("  quit asked");
		foreach (string key in Keys.Where(k => Pref(k) != saved[k])) Console.WriteLine("  saved: " + key + " = " + Pref(key));
	}

	/// <summary>Runs a frame and notes each clip that starts playing.</summary>
	static void Frame()
	{
		Engine.Frame();
		foreach (KeyValuePair<Animation, string> clip in clips)
		{
			// A destroyed Animation counts as not playing and drops out of the set.
			bool now = clip.Key && clip.Key.IsPlaying(clip.Value);
			if (now && playing.Add(clip)) started.Add(clip.Value + " on " + clip.Key.name);
			if (!now) playing.Remove(clip);
		}
	}

	static string Look(GameObject button)
	{
		// The button was destroyed when a level load emptied the scene at the end of a frame.
		if (!button) return "gone with the scene";
		ChangeTex change = button.GetComponent<ChangeTex>();
		// "0.##" prints 1 as "1" and 1.25 as "1.25"; the index is -1 when the current texture is
		// neither of the two.
		return "scale " + button.transform.localScale.x.ToString("0.##")
			+ (change ? ", texture " + Array.IndexOf(change.textures, button.renderer.material.mainTexture) : "");
	}

	static void Say(string what, IEnumerable<GameObject> changed)
	{
		if (changed.Any()) Console.WriteLine("  " + what + ": " + string.Join(", ", changed.Select(p => p.name)));
	}

	static string Race()
	{
		// Compared as one string, so a change to any of these static fields shows.
		return "GameType " + GameManager.GameType + ", EnemyName " + GameManager.EnemyName + ", MissionPrize " + GameManager.MissionPrize
			+ ", isBoss " + GameManager.isBoss + ", EnemyPicLoader.EnemyIndex " + EnemyPicLoader.EnemyIndex
			+ ", CarActivator.EnemyIndex " + CarActivator.EnemyIndex + ", GetRank.EnemyRank " + GetRank.EnemyRank;
	}

	static string Pref(string key)
	{
		// Null for an unset key, so a key set by the tap differs from its snapshot.
		if (!PlayerPrefs.HasKey(key)) return null;
		// A key stored as an int has no string value here, so GetString returns its default and
		// the int is printed.
		return PlayerPrefs.GetString(key) != "" ? PlayerPrefs.GetString(key) : PlayerPrefs.GetInt(key).ToString();
	}
}
