/*
 * Tests the 3D menu buttons handled by GUIManagerJS and InputManagerJS on the camera. Buttons are
 * objects placed at world x positions, and presses are fed as the screen points of those positions
 * through the main camera. Menu wires the main menu, missions, versus and bottom-bar objects, with
 * the two panels inactive and the bar given its down and up clips. The tests check press and
 * release effects, panel switching, the race settings set by mission rivals and challenges, and
 * the labels showing rank, money and score.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuButtonTests : Scene
{
	GUIManagerJS gui;
	GameObject main, missions, versus, bar;

	void Menu()
	{
		gui = Camera(typeof(GUIManagerJS), typeof(InputManagerJS)).GetComponent<GUIManagerJS>();
		gui.MainMenu = main = Obj("MainMenu");
		gui.Missions = missions = Obj("Missions");
		gui.Versus = versus = Obj("Versus");
		missions.SetActive(false);
		versus.SetActive(false);
		gui.BottomBar = bar = Obj("BottomBar");
		bar.AddComponent<DownAnim>();
		Clips(bar, 1, "BottomBarDown", "BottomBar");
	}

	/// <summary>
	/// A mission rival button tagged Available, whose DeactiveParent is given the mission parent
	/// that must be hidden when the rival is chosen.
	/// </summary>
	GameObject Rival(string name, GameObject parent, float x = 2)
	{
		GameObject b = Button(name, x, 0, "Available");
		b.AddComponent<DeactiveParent>().MissionParent = parent;
		return b;
	}

	/// <summary>
	/// Projects the button's world position to the screen point where a mouse press lands on it.
	/// </summary>
	static Vector2 Point(GameObject b) => UnityEngine.Camera.main.WorldToScreenPoint(b.transform.position);

	[Fact]
	public void PressShrinksAndPressesReleaseRestoresClicksAndActs()
	{
		Menu();
		gui.ExitDialog = Obj("ExitDialog");
		gui.ExitDialog.SetActive(false);
		GameObject b = Button("Exit", 0, 0, "MainButtons");
		Texture normal = new Texture(), pressed = new Texture();
		b.AddComponent<ChangeTex>().textures = new[] { normal, pressed };
		// A press must shrink the button to 0.8 and show the pressed texture. The release must
		// restore both, play one click and open the exit dialog.
		Engine.MouseDown(Point(b)); Engine.Frame();
		Assert.Equal((0.8f, pressed), (b.transform.localScale.x, b.renderer.material.mainTexture));
		Engine.MouseUp(Point(b)); Engine.Frame();
		Assert.Equal((1f, normal, 1, true), (b.transform.localScale.x, b.renderer.material.mainTexture, gui.audio.played.Count, gui.ExitDialog.activeSelf));
	}

	[Fact]
	public void ReleaseActsOnWhatWasPressedAndTouchesReplaceTheMouse()
	{
		Menu();
		Vector2 yes = Point(Button("Yes", -2, 0)), no = Point(Button("No", 2, 0)), empty = Vector3.zero;
		// Press on Yes and release on empty space. The action still runs and opens a URL, so the
		// release acts on what was pressed.
		Engine.MouseDown(yes); Engine.Frame(); Engine.MouseUp(empty); Engine.Frame();
		Assert.NotNull(Engine.urlOpened);
		// Press on empty space and release on Yes. No second sound is played, so a release alone
		// does nothing.
		Engine.MouseDown(empty); Engine.Frame(); Engine.MouseUp(yes); Engine.Frame();
		Assert.Single(gui.audio.played);
		gui.GetComponent<InputManagerJS>().useTouch = true;
		// With useTouch on, a mouse tap on No is ignored, while a touch that begins on No and ends
		// elsewhere quits.
		Engine.Tap(no);
		Assert.False(Engine.quitAsked);
		Engine.SetTouches(new Touch { phase = TouchPhase.Began, position = no }); Engine.Frame();
		Engine.SetTouches(new Touch { phase = TouchPhase.Ended, position = empty }); Engine.Frame();
		Assert.True(Engine.quitAsked);
	}

	[Fact]
	public void MissionsShowsItsPanelAndBackReturnsAfterItsClip()
	{
		Menu();
		Tap(Button("Missions", 0, 0));
		// Missions must show its panel and play BottomBarDown on the bar.
		Assert.Equal((true, true), (missions.activeSelf, bar.animation.IsPlaying("BottomBarDown")));
		GameObject back = Button("Back", 3, 0);
		GoBack go = back.AddComponent<GoBack>();
		go.MainMenu = main; go.Bar = bar; go.MissionParent = missions; go.isLast = true;
		Clips(back, 1, "MissionRight");
		Tap(back);
		// Back plays its one-second MissionRight clip. At 0.9 s the main menu is still hidden, and
		// after 1.1 s it shows again, missions hides and the bar plays BottomBar.
		Engine.Run(0.9f);
		Assert.Equal((false, true), (main.activeSelf, back.animation.IsPlaying("MissionRight")));
		Engine.Run(0.2f);
		Assert.Equal((true, false, true), (main.activeSelf, missions.activeSelf, bar.animation.IsPlaying("BottomBar")));
	}

	[Fact]
	public void AvailableBossSetsTheRaceARivalAfterItIsNoBossUnavailableDoesNothing()
	{
		Menu();
		GameManager.isBoss = false;
		GameObject parent = Obj("MissionParent");
		// A button tagged Unavailable must not open the versus screen.
		Tap(Button("Gwen", -2, 0, "Unavailable"));
		Assert.False(versus.activeSelf);
		// Josef is expected to be a boss worth 500, setting the three rival indices shown, hiding
		// the mission parent and opening versus.
		Tap(Rival("Josef", parent));
		Assert.Equal(("Mission", "Josef", 500, true), (GameManager.GameType, GameManager.EnemyName, GameManager.MissionPrize, GameManager.isBoss));
		Assert.Equal((6, 5, 15), (EnemyPicLoader.EnemyIndex, CarActivator.EnemyIndex, GetRank.EnemyRank));
		Assert.Equal((false, true), (parent.activeSelf, versus.activeSelf));
		// Drew, the next rival along at x 4, must not be a boss and pays 100.
		Tap(Rival("Drew", parent, 4));
		Assert.Equal(("Drew", 100, false), (GameManager.EnemyName, GameManager.MissionPrize, GameManager.isBoss));
	}

	[Fact]
	public void ChallengeDrawsRank1To7AndAMatchingName()
	{
		Menu();
		gui.FemaleNames = new[] { "Ann" };
		gui.MaleNames = new[] { "Bob" };
		gui.ChellangeScreen = Obj("Challenge");
		GameObject b = Button("Challenges", 0, 0);
		SortedSet<int> ranks = new SortedSet<int>();
		SortedSet<string> rivals = new SortedSet<string>();
		// A fixed seed makes the 100 draws repeat on every run. They must cover ranks 1 to 7 and
		// pair each name with its own list's picture index: Ann with 0, Bob with 1.
		Random.seed = 1;
		for (int i = 0; i < 100; i++)
		{
			Tap(b);
			ranks.Add(GetRank.EnemyRank);
			rivals.Add(GameManager.EnemyName + EnemyPicLoader.EnemyIndex);
		}
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, ranks);
		Assert.Equal(new[] { "Ann0", "Bob1" }, rivals);
		Assert.Equal(("Challenge", 200), (GameManager.GameType, GameManager.MissionPrize));
	}

	[Fact]
	public void DisplaysShowRivalPictureLevelsMoneyAndScore()
	{
		PlayerPrefs.SetInt("Rank", 3);
		PlayerPrefs.SetInt("Money", 250);
		PlayerPrefs.SetInt("MyScore", 42);
		Menu();
		Add<MoneyGUI>("Money").mySkin = new GUISkin();
		UILabel score = Add<UILabel>("Score");
		score.gameObject.AddComponent<GetScore>().myLabel = score;
		Renderer picture = Add<Renderer>("Picture", parent: versus);
		// Only Textures[2] is set, so a non-null picture means Tonya's picture index is 2.
		picture.gameObject.AddComponent<EnemyPicLoader>().Textures = new[] { null, null, new Texture() };
		TextMesh enemy = Add<TextMesh>("EnemyRank", parent: versus), mine = Add<TextMesh>("MyRank", parent: versus);
		enemy.gameObject.AddComponent<GetRank>().isEnemy = true;
		mine.gameObject.AddComponent<GetRank>();
		Tap(Rival("Tonya", missions));
		Assert.NotNull(picture.material.mainTexture);
		// The enemy rank label must read Lvl 4 and the player's Lvl 3 from the saved Rank.
		// MoneyGUI must draw the rank and the money.
		Assert.Equal(("Lvl 4", "Lvl 3", "42"), (enemy.text, mine.text, score.text));
		Assert.Equal(new[] { "3", "250" }, Engine.Texts());
	}
}
