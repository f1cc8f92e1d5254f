/*
 * Tests the NGUI profile and mission screens: name entry, the leaderboard button, mission list
 * buttons, the mission browser arrows, race setup from a mission, the mission intro, ad rewards
 * and small buttons. Inactive builds objects that must be wired before their scripts are enabled.
 * All checks that every given object is on, or that every one is off. Most scripts are driven by
 * SendMessage, and the mission browser's IMGUI arrows by TapGUI.
 */
using UnityEngine;
using Xunit;

public class ProfileTests : Scene
{
	static GameObject Inactive(string name) { GameObject g = Obj(name); g.SetActive(false); return g; }

	static bool All(bool on, params GameObject[] objects) => System.Array.TrueForAll(objects, g => g.activeSelf == on);

	/// <summary>
	/// Wires GetName to the three bars before activating it, so its enable-time code sees them. The
	/// returned component is tested with Unity's bool conversion, which is false once it is
	/// destroyed.
	/// </summary>
	static GetName Start(GameObject[] bars)
	{
		GetName get = Inactive("GetName").AddComponent<GetName>();
		get.BottomBar = bars[0]; get.ExitButton = bars[1]; get.SPecs = bars[2];
		get.gameObject.SetActive(true);
		return get;
	}

	[Fact]
	public void NameIsSavedOnlyWhenGood()
	{
		GameObject[] bars = { Obj("Bar"), Obj("Exit"), Obj("Specs") };
		// With no saved name, GetName must remain and hide all three bars.
		Assert.True(Start(bars) && All(false, bars));
		SetName set = Add<SetName>("Ok");
		set.BottomBar = bars[0]; set.ExitButton = bars[1]; set.SPecs = bars[2];
		set.InputField = Add<UILabel>("Input"); set.NameMenu = Obj("Name");
		// The placeholder, empty text and the error text itself are all refused. The field then
		// shows Enter a Name and the name menu stays open.
		foreach (string refused in new[] { "Tap here to type", "", "Enter a Name" })
		{
			set.InputField.text = refused;
			set.SendMessage("OnClick");
			Assert.True(set.InputField.text == "Enter a Name" && set.NameMenu.activeSelf);
		}
		set.InputField.text = "Ann";
		set.SendMessage("OnClick");
		Assert.True(PlayerPrefs.GetString("PlayerName") == "Ann" && All(true, bars) && !set.NameMenu.activeSelf);
		foreach (GameObject bar in bars) bar.SetActive(false);
		// With a name saved, a new GetName must be gone and leave the bars shown.
		Assert.True(!Start(bars) && All(true, bars));
	}

	[Fact]
	public void LeaderboardOpensFromTheSecondTap()
	{
		ShowLeaderboard board = Add<ShowLeaderboard>("Board");
		GameObject[] bars = { board.BottomBar = Obj("Bar"), board.ExitButton = Obj("Exit"), board.SPecs = Obj("Specs") };
		GameObject[] menu = { board.MainButton = Inactive("Main"), board.GoogleMenu = Inactive("Google") };
		// The first tap only saves MenuStatus as the string "false". The second must hide the bars
		// and show the main button and the Google menu.
		board.SendMessage("OnClick");
		Assert.True(PlayerPrefs.GetString("MenuStatus") == "false" && All(false, menu));
		board.SendMessage("OnClick");
		Assert.True(All(false, bars) && All(true, menu));
	}

	[Fact]
	public void MissionListOpensTheSavedMission()
	{
		GameObject go = Inactive("Mission1");
		UIButton button = go.AddComponent<UIButton>();
		Clips(go, 1, "Glow");
		go.AddComponent<MissionAnim>().Anim = "Glow";
		EnableMissions mission = go.AddComponent<EnableMissions>();
		mission.MyMissionIndex = 1;
		// Switching the object off and on reruns its enable-time code for each saved value. 0 must
		// disable the button, 2 must enable it without Glow, and 1, equal to MyMissionIndex, must
		// enable it and play Glow.
		foreach (int saved in new[] { 0, 2, 1 })
		{
			PlayerPrefs.SetInt("Mission", saved);
			go.SetActive(false);
			go.SetActive(true);
			Assert.True(button.isEnabled == saved > 0 && go.animation.IsPlaying("Glow") == (saved == 1));
		}
		GameObject[] rival = { mission.MainEnemy = Inactive("Rival"), Inactive("Ladder") };
		mission.Ladders = new[] { rival[1] };
		mission.MissionHolder = Obj("Missions");
		// The click must show the main enemy and every ladder and hide the mission holder.
		mission.SendMessage("OnClick");
		Assert.True(All(true, rival) && !mission.MissionHolder.activeSelf);
	}

	[Fact]
	public void MissionArrowsStepWithWrapAndClick()
	{
		Screen.width = 1920; Screen.height = 1200;
		PlayerPrefs.SetInt("Mission", 2);
		CurrentMission browser = Inactive("Browser").AddComponent<CurrentMission>();
		browser.Missions = new[] { Obj("A"), Obj("B"), Obj("C") };
		browser.GUIManager = Camera(typeof(GUIManagerJS));
		Rect right = browser.R_ArrowR = new Rect(1100, 400, 99, 99), left = browser.L_ArrowR = new Rect(80, 400, 99, 99);
		browser.gameObject.SetActive(true);
		void Step(Rect arrow, int shown)
		{
			Engine.TapGUI(arrow);
			for (int i = 0; i < 3; i++) Assert.Equal(i == shown, browser.Missions[i].activeSelf);
		}
		// Starting from the mission that the saved value 2 selects, right wraps to 0, then goes to
		// 1, then left goes to 0 and wraps to 2. Each of the four taps plays one sound on the GUI
		// manager.
		Step(right, 0); Step(right, 1); Step(left, 0); Step(left, 2);
		Assert.Equal(4, browser.GUIManager.audio.played.Count);
	}

	[Fact]
	public void RaceButtonStartsTheMissionOpened()
	{
		GameManager.isBoss = false;
		LoadMissionData data = Add<LoadMissionData>("Mission");
		data.MissionHolder = Inactive("Holder");
		data.MissionText = Add<UILabel>("Text"); data.RewardsLabel = Add<UILabel>("Reward");
		(data.RaceButton = Obj("Race")).AddComponent<RaceButton>();
		data.MyMissionText = "Beat Tonya"; data.RaceType = "Mission"; data.EnemyName = "Tonya";
		data.MissionReward = 450; data.EnemyCarIndex = 6; data.EnemyRank = 9; data.isBoss = true;
		// The mission button copies its fields into the shared race settings and shows the holder.
		// The race button then loads Loading, and the joined string lists the results in the order
		// of the expected values.
		data.SendMessage("OnClick");
		data.RaceButton.SendMessage("OnClick");
		Assert.Equal("True Beat Tonya 450 Mission Tonya 450 True 6 9 Loading", string.Join(" ", data.MissionHolder.activeSelf,
			data.MissionText.text, data.RewardsLabel.text, GameManager.GameType, GameManager.EnemyName, GameManager.MissionPrize,
			GameManager.isBoss, CarActivator.EnemyIndex, GetRank.EnemyRank, Level));
	}

	[Fact]
	public void MissionIntroShowsTypesAndHides()
	{
		GameObject go = Inactive("Intro");
		Clips(go, 1, "MissionLeft", "MissionRight");
		go.AddComponent<AudioSource>();
		MissionGUI intro = go.AddComponent<MissionGUI>();
		intro.mySkin = new GUISkin();
		go.SetActive(true);
		// The intro text must stay hidden until the one-second MissionLeft clip has finished.
		Engine.Run(0.9f);
		Assert.Empty(Engine.Texts());
		Engine.Run(0.2f);
		Assert.Equal(new[] { intro.textToDisplay }, Engine.Texts());
		// Three letters typed within a second must play three sounds, and playing MissionRight
		// must hide the text.
		intro.SendMessage("DisplayText", "abc");
		Engine.Run(1);
		Assert.Equal(3, go.audio.played.Count);
		go.animation.Play("MissionRight");
		Engine.Run(0.1f);
		Assert.Empty(Engine.Texts());
	}

	[Fact]
	public void SecondAdTapAddsFiveToNineCoins()
	{
		PlayerPrefs.SetInt("Money", 100);
		UILabel label = Add<CreditManager>("CreditManager").MoneyLabel = Add<UILabel>("Money");
		OnClickAd ad = Add<OnClickAd>("Video"), exit = Add<OnClickAd>("Exit");
		exit.isExit = true;
		Engine.Frame();
		// The first tap must leave the 100 coins unchanged.
		ad.SendMessage("OnClick");
		Assert.Equal("100", label.text);
		Random.seed = 1;
		int seen = 0;
		for (int i = 0; i < 40; i++)
		{
			int before = PlayerPrefs.GetInt("Money");
			ad.SendMessage("OnClick");
			// Subtraction binds tighter than <<, so each tap sets the bit numbered by its gain. A
			// 7-coin gain sets 1 << 7, and the final mask shows which gains occurred.
			seen |= 1 << PlayerPrefs.GetInt("Money") - before;
		}
		Assert.Equal(0b11111 << 5, seen); // 5 to 9 coins, each seen
		Assert.Equal(PlayerPrefs.GetInt("Money").ToString(), label.text);
		exit.SendMessage("OnClick");
		Assert.True(Engine.quitAsked);
	}

	[Fact]
	public void SmallButtonsWork()
	{
		GameObject pad = Obj("Moga");
		pad.AddComponent<Renderer>();
		Texture[] textures = pad.AddComponent<ChangeTex>().textures = new[] { new Texture(), new Texture() };
		OnClickMsg msg = Add<OnClickMsg>("MogaOn");
		msg.ReceiverGO = pad; msg.msg = "OnMoga";
		// OnMoga must switch the pad to its second texture, and OffMoga back to the first.
		msg.SendMessage("OnClick");
		Assert.Same(textures[1], pad.renderer.material.mainTexture);
		msg.msg = "OffMoga";
		msg.SendMessage("OnClick");
		Assert.Same(textures[0], pad.renderer.material.mainTexture);
		OnClickCars cars = Add<OnClickCars>("Cars");
		GameObject[] animated = { cars.OtherObj = Obj("Out"), cars.NextAnimObj = Obj("In"),
			cars.ExitButton = Obj("Hide"), cars.BackButton = Obj("Show") };
		foreach (GameObject a in animated) Clips(a, 1, a.name);
		cars.OtherAnim = "Out"; cars.NextAnim = "In"; cars.NextObj = Inactive("Garage");
		// OnClickCars must show the next object and start every wired object's clip of its own
		// name.
		cars.SendMessage("OnClick");
		Assert.True(cars.NextObj.activeSelf);
		foreach (GameObject a in animated) Assert.True(a.animation.IsPlaying(a.name));
		Add<OnClickURL>("Privacy").SendMessage("OnClick");
		Assert.Matches("^https?://.*privacy_policy", Engine.urlOpened);
		Add<OnClickExit>("Quit").SendMessage("OnClick");
		Assert.True(Engine.quitAsked);
	}
}
