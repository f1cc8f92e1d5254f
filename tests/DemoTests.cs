/*
 * Exercises the demo scene's scripts one at a time on the Scene harness. Each test builds only the
 * objects a script needs with Add and Obj. It then drives input and time through Engine and checks
 * speeds, positions, drawn texts, the level asked to load and static settings. Car and Line build
 * the shared fixtures. Car is a car with its four corner fields set. Line is a finish line
 * carrying its end, end-of-race and restart scripts, all pointing at the same lap_script.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class DemoTests : Scene
{
	/// <summary>
	/// Places the car at (0,0,-10) turned 270 degrees about y. The corner fields are set to -10 or
	/// 10, which the first test expects to make the car pass (x,z) = (-10,0), (0,10), (10,0),
	/// (0,-10) in turn.
	/// </summary>
	static Player_move Car()
	{
		Player_move car = Add<Player_move>("Car");
		car.transform.position = new Vector3(0, 0, -10);
		car.transform.rotation = Quaternion.Euler(0, 270, 0);
		car.z_to_change_one = car.x_to_change_four = -10;
		car.x_to_change_two = car.z_to_change_three = 10;
		return car;
	}

	[Fact]
	public void SlidersSetWholeSpeedsAndCarsGoRoundTheirRectangle()
	{
		Control control = Add<Control>("Control");
		Player_move car = control.player = Car();
		control.ai_one = Car(); control.ai_two = Car(); control.ai_three = Car();
		// The mouse position picks a slider. This click must set the first AI car's speed to the
		// whole number 3, and the click at (175,760) must set the player's speed to 5.
		Engine.MouseDown(new Vector2(136, 720));
		Engine.Frame();
		Assert.Equal(3, control.ai_one.speed);
		Engine.MouseDown(new Vector2(175, 760));
		Engine.Frame();
		Assert.Equal(5, car.speed);
		// Pairs of x,z. After each further 4 seconds the player must be within 0.5 units of the
		// next pair, one corner per step.
		float[] xz = { -10, 0, 0, 10, 10, 0, 0, -10 };
		for (int i = 0; i < xz.Length; i += 2)
		{
			Engine.Run(4);
			Assert.InRange(Vector3.Distance(new Vector3(xz[i], 0, xz[i + 1]), car.transform.position), 0, 0.5f);
		}
	}

	lap_script Line()
	{
		// The level is set to 2 so that a reload shows up as the string "2" in Level.
		Application.loadedLevel = 2;
		lap_script line = Add<lap_script>("Finish line");
		line.gameObject.AddComponent<End_script>().thisobject = line;
		line.gameObject.AddComponent<GeneralEndOfRace>().lapScript = line;
		line.gameObject.AddComponent<RestartButton>().rectangle = new Rect(0, 0, 100, 50);
		return line;
	}

	[Fact]
	public void PlayerSecondSeesItsPlaceAndTheLevelReloadsFiveSecondsLater()
	{
		lap_script line = Line();
		// A collider with no Player tag crossing the line must draw nothing.
		line.SendMessage("OnTriggerEnter", Add<BoxCollider>("Rival"));
		Engine.Frame();
		Assert.Empty(Engine.Texts());
		// The Body collider is Untagged, but its parent is created with the Player tag. The test
		// expects the player to be recognised through it and, arriving second, to see the
		// second-place text and the countdown.
		line.SendMessage("OnTriggerEnter", Add<BoxCollider>("Body", "Untagged", Obj("Player", "Player")));
		Engine.Frame();
		Assert.Equal(new[] { "Close, but not quite", "5 seconds until reload" }, Engine.Texts());
		// hasFadedGUIIn is private, so it is read by reflection. It must be set once the end GUI
		// has started.
		FieldInfo latch = typeof(GeneralEndOfRace).GetField("hasFadedGUIIn", BindingFlags.NonPublic | BindingFlags.Instance);
		Assert.True((bool)latch.GetValue(line.GetComponent<GeneralEndOfRace>()));
		// At 4.9 s the countdown reads 1 and nothing has loaded. Another 0.2 s passes the 5-second
		// mark and level 2 reloads.
		Engine.Run(4.9f);
		Assert.Contains("1 seconds until reload", Engine.Texts());
		Assert.Null(Level);
		Engine.Run(0.2f);
		Assert.Equal("2", Level);
	}

	[Fact]
	public void AWinnerCrossingAgainKeepsFirstPlaceAndRestartReloadsAtOnce()
	{
		lap_script line = Line();
		Collider player = Add<BoxCollider>("Player", "Player");
		// The order is player, then rival, then the player again. The text must still say first
		// place, so a second crossing by the player must not change its standing.
		line.SendMessage("OnTriggerEnter", player);
		line.SendMessage("OnTriggerEnter", Add<BoxCollider>("Rival"));
		line.SendMessage("OnTriggerEnter", player);
		Engine.Frame();
		Assert.Contains("Well done! 1st place!", Engine.Texts());
		// Tapping the restart rectangle set in Line must reload level 2 straight away, with no
		// countdown.
		Engine.TapGUI(new Rect(0, 0, 100, 50));
		Assert.Equal("2", Level);
	}

	[Fact]
	public void EscapeQuitsAndACarButtonPicksTheCarAndLoadsLevel()
	{
		Screen.width = 640; Screen.height = 400;
		DemoGUI gui = Add<DemoGUI>("DemoGUI");
		gui.r4 = new Rect(100, 400, 200, 80);
		// Releasing Escape must ask the application to quit.
		Engine.KeyUp(KeyCode.Escape);
		Engine.Frame();
		Assert.True(Engine.quitAsked);
		// r4 is expected to be the fourth car button. It stores player index 3 and loads the
		// "Level" scene.
		Engine.TapGUI(gui.r4);
		Assert.Equal(3, CarActivator.PlayerIndex);
		Assert.Equal("Level", Level);
	}

	[Fact]
	public void SplashThenLevelLoadReachTheMenuKeepingTheKeptObjectAndTheScreenAwake()
	{
		// The Music Manager must survive the splash load while the splash object goes. Assert.True
		// and Assert.False on a GameObject use Unity's bool conversion, which is false for a
		// destroyed object.
		GameObject kept = Add<DontDestry>("Music Manager").gameObject;
		GameObject splash = Add<LoadSplash>("Splash").gameObject;
		// LoadSplash waits 5 s. At 4.9 s nothing has loaded, and by 5.1 s the Splash level has.
		Engine.Run(4.9f);
		Assert.Null(Level);
		Engine.Run(0.2f);
		Assert.Equal("Splash", Level);
		Assert.True(kept);
		Assert.False(splash);
		// -1 is Unity's SleepTimeout.NeverSleep.
		Assert.Equal(-1, Screen.sleepTimeout);
		// LevelLoad on the camera must wait 4 s. The level is still Splash at 3.9 s and NewMenu by
		// 4.1 s.
		Camera(typeof(LevelLoad));
		Engine.Run(3.9f);
		Assert.Equal("Splash", Level);
		Engine.Run(0.2f);
		Assert.Equal("NewMenu", Level);
	}

	[Fact]
	public void TheSpinnerTurnsAboutTheCentreAndLoadingAsksForTheRace()
	{
		LoadingSpinner spinner = Add<LoadingSpinner>("Spinner");
		spinner.loading = true;
		spinner.loadingTexture = new Texture();
		Engine.Run(0.5f);
		// The 70x70 texture is drawn centred on (640,400), since 605 + 35 = 640 and 365 + 35 =
		// 400.
		Assert.Equal(new Rect(605, 365, 70, 70), Engine.drawn[0].rect);
		// After 0.5 s the GUI matrix must turn points about that centre. (740,400), 100 px to its
		// right, maps to about (553.5, 450), which is a 150 degree turn.
		Vector3 p = GUI.matrix.MultiplyPoint3x4(new Vector3(740, 400, 0));
		Assert.InRange(p.x, 553, 554);
		Assert.InRange(p.y, 449.5f, 450.5f);
		// LoadLevel must request NewLevel on its first frame.
		Add<LoadLevel>("Loader");
		Engine.Frame();
		Assert.Equal("NewLevel", Level);
	}

	[Fact]
	public void RaceDucksTheMusicMenuRaisesItAndACrashSounds()
	{
		// The music object carries both the AudioSource and the MusicManager. A ChangeVol on a
		// race object must set the volume to 0.2, and one marked isMenu must set it back to 1.
		GameObject music = Obj("Music Manager");
		music.AddComponent<AudioSource>();
		music.AddComponent<MusicManager>();
		Add<ChangeVol>("Race");
		Engine.Frame();
		Assert.Equal(0.2f, music.audio.volume);
		Add<ChangeVol>("Menu").isMenu = true;
		Engine.Frame();
		Assert.Equal(1f, music.audio.volume);
		PlayFX fx = Camera(typeof(PlayFX)).GetComponent<PlayFX>();
		fx.crash = new AudioClip();
		GameObject rival = Obj("Rival");
		rival.AddComponent<AICar_Script>();
		// The hit collider is on a child, tagged Enemy, of an object holding AICar_Script. The
		// camera's PlayFX must then have played the crash clip and nothing else.
		Collision hit = new Collision { collider = Add<BoxCollider>("Body", "Enemy", rival) };
		Add<CollisionCheck>("Player", "Player").SendMessage("OnCollisionEnter", hit);
		Assert.Equal(new[] { fx.crash }, fx.audio.played);
	}

	[Fact]
	public void QualityManagerMapsTheChosenQuality()
	{
		// Each saved quality name is paired with the QualityLevel expected for it. currentLevel is
		// reset to Fantastic before each pass so that a pass cannot succeed on the previous pass's
		// value.
		string[] names = { "High", "Medium", "Low" };
		QualityLevel[] levels = { QualityLevel.Good, QualityLevel.Fast, QualityLevel.Fastest };
		for (int i = 0; i < 3; i++)
		{
			QualitySettings.currentLevel = QualityLevel.Fantastic;
			QualityManager.Quality = names[i];
			Add<QualityManager>("Quality");
			Engine.Frame();
			Assert.Equal(levels[i], QualitySettings.currentLevel);
		}
	}

	[Fact]
	public void GizmosMarkEachWaypointAndTheSensor()
	{
		GameObject container = Add<DrawWaypointGizmos_Script>("WayPoint Container").gameObject;
		Obj("1", "Untagged", container).transform.position = new Vector3(5, 0, 0);
		Obj("2", "Untagged", container).transform.position = new Vector3(5, 0, 5);
		Add<position_sensor>("Sensor").transform.position = new Vector3(1, 0.35f, 2);
		Engine.DrawGizmos();
		// Each entry ends in its colour as " RGBA(...)". That tail is cut off so shapes, positions
		// and sizes compare alone, and the colour of the fourth entry, the sensor cube, is checked
		// separately.
		Assert.Equal(new[] { "Sphere (0.0, 0.0, 0.0) 1", "Sphere (5.0, 0.0, 0.0) 1", "Sphere (5.0, 0.0, 5.0) 1",
			"Cube (1.0, 0.5, 2.0) (0.3, 0.3, 0.3)" }, Gizmos.drawn.ConvertAll(d => d.Substring(0, d.LastIndexOf(" RGBA"))));
		Assert.EndsWith("RGBA(1, 0, 0, 0.5)", Gizmos.drawn[3]);
	}
}
