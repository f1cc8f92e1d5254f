/*
 * Tests the race scene. Track builds a four-waypoint course along z, a rival and a player car with
 * their wheel colliders, and a boss mission against Gwen worth 500. Race adds ad banners, a
 * finish-line checkpoint and the IMGUI HUD, while NguiRace adds the NGUI timer, lap and position
 * labels and the finish menu. Pass moves a car onto successive waypoints one frame each, and Cross
 * sends the line's trigger for a car. Saved reads back mission, rank and money.
 */
using UnityEngine;
using Xunit;

public class RaceTests : Scene
{
	GameObject cam, player, rival, line, finishMenu;
	CarGUI gui;
	AdBanner banner, full, ad;
	UILabel clock, lap, place;

	// Wheel fields get the car's wheels of those names.
	static GameObject Car<T>(GameObject car) where T : Component
	{
		T c = car.AddComponent<T>();
		// An existing wheel of the field's name is reused, so a second script on the same car
		// shares its wheels. Otherwise a child WheelCollider named after the field is created.
		foreach (var f in typeof(T).GetFields())
			if (f.FieldType == typeof(WheelCollider))
				f.SetValue(c, System.Array.Find(car.GetComponentsInChildren<WheelCollider>(), w => w.name == f.Name) ?? Add<WheelCollider>(f.Name, "Untagged", car));
		return car;
	}

	/// <summary>
	/// Waypoint i sits at z = 20 + 20 * (i % 4). Indices 0 to 3 give 20, 40, 60, 80, and 4 returns
	/// to 20, so Pass can carry a car onto a second lap.
	/// </summary>
	static Vector3 Point(int i) { return new Vector3(0, 0, 20 + 20 * (i % 4)); }

	void Track()
	{
		GameManager.GameType = "Mission";
		GameManager.EnemyName = "Gwen";
		GameManager.MissionPrize = 500;
		GameManager.isBoss = true;
		cam = Camera(typeof(PlayFX), typeof(BlurEffect), typeof(Camera_smoothfollow));
		GameObject container = Obj("WayPoint Container");
		for (int i = 0; i < 4; i++)
			Obj("P" + i, "Untagged", container).transform.position = Point(i);
		rival = Car<AICar_Script>(Add<BoxCollider>("Rival", "Enemy").gameObject);
		player = Car<PlayerCar_Script>(Add<BoxCollider>("Car", "Player").gameObject);
		player.AddComponent<Rigidbody>();
		player.AddComponent<AudioSource>();
	}

	void Race(string type = "Mission")
	{
		banner = Add<AdBanner>("Banner", "Banner");
		full = Add<AdBanner>("Full", "Fullscreen");
		Track();
		// Track sets GameType to Mission, so the requested type has to be set after it.
		GameManager.GameType = type;
		line = Add<CarCheckpoint>("Line").gameObject;
		gui = player.AddComponent<CarGUI>();
		gui.mySkin = new GUISkin();
		gui.PauseR = R(0);
		gui.ResumeR = R(1);
		gui.MainMenuR = R(2);
		gui.HelpR = R(3);
		gui.Name1 = R(5);
		Engine.Frame();
	}

	/// <summary>
	/// The i-th HUD button: 99 px squares 200 px apart along the top.
	/// </summary>
	static Rect R(int i) { return new Rect(200 * i, 0, 99, 99); }

	static void Pass(GameObject car, int from, int count)
	{
		// One frame per waypoint, so every position is seen by the cars' scripts.
		for (int i = from; i < from + count; i++)
		{
			car.transform.position = Point(i);
			Engine.Frame();
		}
	}

	void Cross(GameObject car)
	{
		line.SendMessage("OnTriggerEnter", car.collider);
		Engine.Frame();
	}

	static int[] Saved() { return new[] { PlayerPrefs.GetInt("Mission"), PlayerPrefs.GetInt("Rank"), PlayerPrefs.GetInt("Money") }; }

	[Fact]
	public void ChosenCarsArePaintedSprungDrivenAndCountWaypoints()
	{
		Track();
		// Other is also tagged Player and must be switched off because PlayerIndex picks the
		// second car.
		GameObject other = Obj("Other", "Player"), activator = Obj("Activator");
		GameManager.CarName = "Vette";
		PlayerPrefs.SetInt("Vette_Color", 1);
		SetGetColor paint = player.AddComponent<SetGetColor>();
		paint.Body = new Material();
		paint.Colors = new[] { Color.white, Color.red };
		Car<WheelSuspension_Script>(player);
		CarActivator.PlayerIndex = 1;
		CarActivator.EnemyIndex = 0;
		activator.SetActive(false);
		CarActivator cars = activator.AddComponent<CarActivator>();
		cars.PlayerCars = new[] { other, player };
		cars.EnemyCars = new[] { rival };
		activator.SetActive(true);
		Engine.SetAxis("Vertical", 1);
		rival.transform.position = new Vector3(-5, 0, 0);
		Engine.Frame();
		Assert.False(other.activeSelf);
		Assert.Equal(Color.red, paint.Body.GetColor("_DiffuseColor"));
		var car = player.GetComponent<PlayerCar_Script>();
		JointSpring front = car.FrontRightWheel.suspensionSpring, back = car.BackLeftWheel.suspensionSpring;
		// Expected front and back spring, back damper and back wheel torque on full throttle.
		Assert.Equal(new[] { 8500f, 5500, 50, 600 }, new[] { front.spring, back.spring, back.damper, car.BackRightWheel.motorTorque });
		Assert.True(rival.GetComponent<AICar_Script>().FrontRightWheel.steerAngle > 0);
		// Five positions pass waypoints 0 to 3 and 0 again, counted as 5, while the rival's single
		// position counts 1.
		Pass(player, 0, 5);
		Pass(rival, 0, 1);
		Assert.Equal(new[] { 5, 1 }, new[] { car.myWayPoint, rival.GetComponent<AICar_Script>().myWayPoint });
	}

	[Fact]
	public void HudShowsSpeedGearClockAndStandingsAndKeepsTheRivalClose()
	{
		PlayerPrefs.SetString("PlayerName", "Ann");
		Race();
		player.rigidbody.velocity = new Vector3(0, 0, 20);
		Cross(rival);
		Cross(player);
		Engine.Run(61.5f, 0.5f);
		Assert.Equal(new[] { "67", "2", "01:01:05", "Ann", "Gwen" }, Engine.Texts());
		WheelCollider wheel = rival.GetComponent<AICar_Script>().BackLeftWheel;
		Pass(player, 0, 2);
		// With the player two waypoints ahead the rival's torque must be 900, and after the rival
		// has passed eight it must be 300.
		Assert.Equal(900, wheel.motorTorque);
		Assert.Equal(gui.Name1, Engine.drawn.Find(d => d.text == "Ann").rect);
		Pass(rival, 0, 8);
		Engine.Frame();
		Assert.Equal(300, wheel.motorTorque);
	}

	[Fact]
	public void HelpAndPauseStopTheRaceUntilClosedAndMainMenuLeaves()
	{
		Race();
		// Help must stop time, and a second tap closes it before pause is tested.
		Engine.TapGUI(gui.HelpR);
		Assert.Equal(0, Time.timeScale);
		Engine.TapGUI(gui.HelpR);
		Engine.TapGUI(gui.PauseR);
		var car = player.GetComponent<PlayerCar_Script>();
		Assert.True(banner.showing && full.showing && AudioListener.pause && !car.enabled && Time.timeScale == 0);
		Engine.TapGUI(gui.ResumeR);
		Assert.True(car.enabled && !banner.showing && !AudioListener.pause && Time.timeScale == 1);
		Engine.KeyUp(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal(0, Time.timeScale);
		Engine.TapGUI(gui.MainMenuR);
		Assert.True(Level == "NewMenu" && Time.timeScale == 1);
	}

	[Fact]
	public void LapTwoEndsInABossWinATieLossOrTheTimeTrialPanel()
	{
		Race();
		// The first Cross starts the race. The player passes all four waypoints and the rival
		// three, so the second Cross wins the boss race and saves mission 1, rank 1 and 500 money.
		Cross(player);
		Pass(player, 0, 4);
		Pass(rival, 0, 3);
		Cross(player);
		Engine.Run(5.3f);
		Assert.True(gui.win && banner.showing && full.showing && Level == "NewMenu");
		Assert.Equal("Win", PlayerPrefs.GetString("Gwen"));
		Assert.Equal(new[] { 1, 1, 500 }, Saved());
		Engine.Reset();
		Race();
		// With neither car passing a waypoint the race counts as a loss, and nothing is saved.
		Cross(player);
		Cross(player);
		Engine.Run(5.3f);
		Assert.True(gui.lose && Level == "NewMenu");
		Assert.Equal(new[] { 0, 0, 0 }, Saved());
		Engine.Reset();
		PlayerPrefs.SetInt("Rank", 7);
		Race("TimeTrial");
		// A 10-second time trial lap must show 00:10:00 and the saved rank 7.
		Cross(player);
		Engine.Run(10);
		Cross(player);
		Engine.Run(1.3f);
		Assert.Equal(new[] { "00:10:00", "7" }, Engine.Texts());
	}

	[Fact]
	public void CamerasFollowThePlayerAndBoostPullsOutAndBack()
	{
		Track();
		Transform mini = Add<MiniMapCamera>("Mini map").transform, follow = Add<SmoothFollow>("Follow").transform, main = cam.transform;
		mini.position = new Vector3(0, 50, 0);
		mini.eulerAngles = new Vector3(90, 0, 0);
		cam.GetComponent<Camera_smoothfollow>().distance = 6;
		player.transform.position = new Vector3(30, 0, 40);
		Engine.Run(1);
		Assert.Equal(new Vector3(30, 50, 40), mini.position);
		// The main camera must sit 6 behind the player, as its distance says, while SmoothFollow
		// ends at z 30.
		Assert.Equal(new[] { 34f, 30 }, new[] { main.position.z, follow.position.z });
		// Boost must pull the camera in below z 31 within 2 s, return it beyond 33 by 4 s and play
		// one sound.
		cam.SendMessage("BoostingEffect");
		Engine.Run(2);
		Assert.True(main.position.z < 31);
		Engine.Run(2);
		Assert.True(main.position.z > 33);
		Assert.Single(cam.audio.played);
		player.transform.eulerAngles = new Vector3(0, 30, 0);
		Engine.Run(1);
		// The mini-map must keep looking straight down with its up matching the player's turned
		// forward.
		Assert.True(Vector3.Angle(mini.forward, -Vector3.up) < 0.1f && Vector3.Angle(mini.rotation * Vector3.up, player.transform.forward) < 0.1f);
	}

	void NguiRace(string position)
	{
		ad = Add<AdBanner>("Interstitial Ad");
		Track();
		clock = Add<UILabel>("Clock");
		lap = Add<UILabel>("Lap");
		place = Add<UILabel>("Position");
		FinishGame finish = cam.AddComponent<FinishGame>();
		finish.TimerUI = clock;
		finish.TimerObj = clock.gameObject.AddComponent<RaceTimer>();
		finish.FinishMenu = finishMenu = Obj("Finish menu");
		finishMenu.SetActive(false);
		finish.PositionLabel = place;
		finish.Contents = new[] { place.gameObject };
		LapFinished watch = lap.gameObject.AddComponent<LapFinished>();
		watch.FollowCam = cam;
		watch.myLabel = lap;
		// The race runs 61.5 s before the labels report the final position and Finished, so the
		// timer holds a value to freeze.
		Engine.Run(61.5f, 0.5f);
		place.text = position;
		lap.text = "Finished";
		Engine.Frame();
	}

	[Fact]
	public void RaceTimerShowsTheTimeUntilTheFinishStopsIt()
	{
		NguiRace("1");
		Engine.Run(2);
		Assert.Equal("01:01:00", clock.text);
	}

	[Fact]
	public void FinishedFirstWinsTheBossMissionFinishedSecondFails()
	{
		NguiRace("1");
		// After 3.3 s the win is saved for the status and for Gwen, the ad and finish menu show,
		// and the contents are hidden. After 1.3 s more both cars are stopped and NewMenu loads.
		Engine.Run(3.3f);
		Assert.Equal(new[] { "Win", "Win" }, new[] { PlayerPrefs.GetString("WinStatus"), PlayerPrefs.GetString("Gwen") });
		Assert.True(ad.showing && finishMenu.activeSelf && !place.gameObject.activeSelf);
		Engine.Run(1.3f);
		Assert.False(player.GetComponent<PlayerCar_Script>().enabled || rival.GetComponent<AICar_Script>().enabled);
		Assert.Equal("NewMenu", Level);
		Assert.Equal(new[] { 1, 1, 500 }, Saved());
		Engine.Reset();
		NguiRace("2");
		// Finishing second must save Failed and still open the finish menu.
		Engine.Run(1.3f);
		Assert.Equal("Failed", PlayerPrefs.GetString("WinStatus"));
		Assert.True(finishMenu.activeSelf);
	}

	[Fact]
	public void PauseMenuPausesResumesRestartsAndExits()
	{
		ad = Add<AdBanner>("Interstitial Ad");
		GameObject bar = Obj("Top bar"), controls = Obj("Controls"), menu = Obj("Pause menu");
		PauseButton pause = Add<PauseButton>("Pause"), resume = Add<PauseButton>("Resume"), restart = Add<PauseButton>("Restart"), exit = Add<PauseButton>("Exit");
		pause.TopBar = resume.TopBar = bar;
		pause.Controls = resume.Controls = controls;
		pause.PauseMenu = resume.PauseMenu = menu;
		resume.isResume = true;
		restart.isRestart = true;
		exit.isExit = true;
		Engine.Frame();
		pause.SendMessage("OnClick");
		Assert.True(ad.showing && menu.activeSelf && !bar.activeSelf && AudioListener.pause && Time.timeScale == 0);
		resume.SendMessage("OnClick");
		Assert.True(bar.activeSelf && controls.activeSelf && !menu.activeSelf && !AudioListener.pause && Time.timeScale == 1);
		// The application losing focus must pause just as the pause button does.
		pause.SendMessage("OnApplicationPause", true);
		Assert.True(menu.activeSelf && Time.timeScale == 0);
		Application.loadedLevelName = "Race";
		// Restart must reload loadedLevelName and restore time.
		restart.SendMessage("OnClick");
		Assert.True(Level == "Race" && Time.timeScale == 1);
		exit.SendMessage("OnClick");
		Assert.Equal("NewMenu", Level);
	}

	[Fact]
	public void ResetPutsTheCarOnTheLastPassedWaypointAndWrongWayShows()
	{
		Track();
		GameObject wrongWay = player.AddComponent<CarResetAndWrongWay>().WrongWayHUD = Obj("Wrong way");
		UIButton button = Add<UIButton>("Reset");
		button.gameObject.AddComponent<CarReset>();
		Engine.Run(4);
		Pass(player, 0, 2);
		// After passing waypoints 0 and 1, the car is off the course at x 9, facing -z.
		player.transform.position = new Vector3(9, 0, 0);
		player.transform.rotation = Quaternion.Euler(0, 180, 0);
		Engine.Frame();
		Assert.True(wrongWay.activeSelf && button.isEnabled);
		button.SendMessage("OnClick");
		// Reset must place the car on the last waypoint it passed, Point(1), after which wrong-way
		// and the button both turn off.
		Assert.Equal(Point(1), player.transform.position);
		Engine.Frame();
		Assert.False(wrongWay.activeSelf || button.isEnabled);
	}

	[Fact]
	public void HittingTheRivalPlaysTheCrash()
	{
		Track();
		player.AddComponent<CollisionCheck>();
		// Hitting the rival must play the crash on the camera's audio.
		player.SendMessage("OnCollisionEnter", new Collision { collider = rival.collider });
		Assert.Single(cam.audio.played);
	}
}
