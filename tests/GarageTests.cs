/*
 * Tests the two garages. The IMGUI one uses GarageGUI with CarLocked cars and is driven by tapping
 * rectangles. The NGUI one uses CarLockedNew, SelectCar, SelectColor and GetMoney, driven by
 * SendMessage. Garage and NGarage both create the cars inactive, price them 500, 499, ... by index
 * and hand them to Build. Build adds a CreditManager with the coin label and a CarManager holding
 * the same array, then activates it and runs one frame. Money lives in PlayerPrefs "Money", which
 * the tests set and read to check purchases, paint, browsing and the car saved for the race.
 */
using UnityEngine;
using Xunit;

public class GarageTests : Scene
{
	/// <summary>
	/// Index 0 to 2 here is the colour index that the garages save per car.
	/// </summary>
	static readonly Color[] Paints = { Color.red, Color.blue, new Color(0, 1, 0) };
	PlayFX fx;
	GarageGUI garage;
	UILabel coins;
	CarManager manager;
	GameObject[] cars;
	GameObject buyMenu;

	static int Money { get { return PlayerPrefs.GetInt("Money"); } }

	/// <summary>
	/// Objects start inactive so the test can add and wire components before Unity's enable-time
	/// calls run on activation.
	/// </summary>
	static GameObject Off(string name)
	{
		GameObject go = Obj(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// CarSpecs and CarInUse share one array. The manager is activated only after both are set, and
	/// the frame lets its start-up code run, such as showing the saved car.
	/// </summary>
	void Build(GameObject carManager)
	{
		Add<CreditManager>("CreditManager").MoneyLabel = coins = Add<UILabel>("Coins");
		manager = carManager.AddComponent<CarManager>();
		manager.CarSpecs = manager.CarInUse = cars;
		carManager.SetActive(true);
		Engine.Frame();
	}

	// On a 640x400 screen; cars priced 500, 499...
	CarLocked[] Garage(params string[] names)
	{
		Screen.width = 640;
		Screen.height = 400;
		fx = Camera(typeof(GarageGUI)).AddComponent<PlayFX>();
		fx.click = new AudioClip();
		fx.buy = new AudioClip();
		garage = fx.GetComponent<GarageGUI>();
		// The arrow and back rectangles are fixed here so TapGUI can hit them. Every car gets the
		// same select and paint rectangles below.
		garage.L_ArrowR = new Rect(0, 300, 90, 90);
		garage.R_ArrowR = new Rect(1100, 300, 90, 90);
		garage.BackR = new Rect(0, 0, 90, 90);
		cars = new GameObject[names.Length];
		CarLocked[] c = new CarLocked[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			CarLocked l = c[i] = (cars[i] = Off(names[i])).AddComponent<CarLocked>();
			l.CarName = names[i];
			// Prices fall by one per index, so a charge that is one coin off shows in the
			// remaining money.
			l.CarPrice = 500 - i;
			l.CarIndex = i;
			l.mySkin = new GUISkin();
			l.Body = new Material();
			l.Colors = Paints;
			l.ColorButtons = new[] { new Texture2D(), new Texture2D(), new Texture2D() };
			l.SelectR = new Rect(1000, 600, 90, 90);
			l.NextR = new Rect(800, 300, 90, 90);
			l.PrevR = new Rect(200, 300, 90, 90);
		}
		Build(garage.CarManager = Off("CarManager"));
		return c;
	}

	// Specs priced 500, 499...
	CarLockedNew[] NGarage(params string[] names)
	{
		// The buy menu gets a one-second BuyMenu clip whose time a test reads after a purchase.
		Clips(buyMenu = Off("BuyMenu"), 1, "BuyMenu");
		cars = new GameObject[names.Length];
		CarLockedNew[] c = new CarLockedNew[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			CarLockedNew l = c[i] = (cars[i] = Off(names[i])).AddComponent<CarLockedNew>();
			l.CarName = names[i];
			l.CarPrice = 500 - i;
			l.myCarIndex = i;
			// Each car gets its own toggle, which must be checked once that car is bought.
			l.myToggle = Add<UIToggle>("Toggle");
			l.Body = new Material();
			l.Colors = Paints;
			l.BuyMenu = buyMenu;
		}
		Build(Off("CarManager"));
		return c;
	}

	/// <summary>
	/// Adds a GetMoney for the given price, reading the shared coins label, to the object. It
	/// returns a UILabel on the same object, whose text the test checks.
	/// </summary>
	UILabel Need(GameObject label, int price)
	{
		GetMoney g = label.AddComponent<GetMoney>();
		g.myPrice = price;
		g.TotalMoney = coins;
		return label.AddComponent<UILabel>();
	}

	/// <summary>
	/// Sends OnClick to a fresh SelectCar for the index, as a car button would.
	/// </summary>
	void Pick(int index)
	{
		SelectCar s = Add<SelectCar>("Car");
		s.myIndex = index;
		s.carManager = manager;
		s.SendMessage("OnClick");
	}

	// The buy button's NGUI onClick list, set in the scene, calls BuyOrSelect.
	static void Buy(CarLockedNew car) { car.SendMessage("BuyOrSelect"); }

	[Fact]
	public void BuyTakesExactlyThePriceAndRefusesOneCoinShort()
	{
		// 998 buys McLaren at 499 and leaves 499, which is one short of Viper's 500. Setting
		// exactly 500 then buys Viper and leaves 0.
		PlayerPrefs.SetInt("Money", 998);
		CarLocked[] c = Garage("Viper", "McLaren");
		Assert.Contains("500", Engine.Texts());
		Engine.TapGUI(garage.R_ArrowR);
		Engine.TapGUI(c[1].SelectR);
		Engine.TapGUI(garage.L_ArrowR);
		Engine.TapGUI(c[0].SelectR);
		Assert.Equal(("Locked", 499), (PlayerPrefs.GetString("Viper"), Money));
		PlayerPrefs.SetInt("Money", 500);
		Engine.TapGUI(c[0].SelectR);
		Assert.Equal(("Unlocked", "Unlocked", 0, "0"), (PlayerPrefs.GetString("McLaren"), PlayerPrefs.GetString("Viper"), Money, coins.text));
		Assert.True(PlayerPrefs.HasKey("1stCar") && PlayerPrefs.HasKey("McLarenBought"));
		// The expected sounds, in order: the right arrow's click, McLaren bought, the left arrow's
		// click, the refused select's click, Viper bought.
		Assert.Equal(new[] { fx.click, fx.buy, fx.click, fx.click, fx.buy }, fx.audio.played);
	}

	[Fact]
	public void PaintWrapsAndColourButtonHidesGarageButtons()
	{
		CarLocked c = Garage("Corvette")[0];
		// With three paints, Prev from colour 0 wraps to index 2, and two Nexts then go 2 to 0 to
		// 1.
		Engine.TapGUI(c.PrevR);
		Assert.Equal(Paints[2], c.Body.color);
		Engine.TapGUI(c.NextR);
		Engine.TapGUI(c.NextR);
		Assert.Equal(Paints[1], c.Body.color);
		Engine.TapGUI(c.ColorR);
		// The colour button must show the background matching the current paint, index 1.
		Assert.Same(c.ColorButtons[1], c.ColorButton.normal.background);
		Engine.TapGUI(garage.BackR);
		// The garage's Back is hidden while the colour buttons show, so tapping its rectangle must
		// load nothing.
		Assert.Null(Level);
	}

	[Fact]
	public void SelectSavesCarForRaceAndColourForGarage()
	{
		// Both static indices are zeroed so that the CarActivator check can only pass on what this
		// select stores.
		CarActivator.PlayerIndex = CarActivator.EnemyIndex = 0;
		CarLocked[] c = Garage("McLaren", "Corvette");
		// Left from the first car wraps to Corvette, index 1. Next then gives it colour 1, and
		// Select loads Menu and saves the car.
		Engine.TapGUI(garage.L_ArrowR);
		Engine.TapGUI(c[1].NextR);
		Engine.TapGUI(c[1].SelectR);
		Assert.Equal("Menu", Level);
		Assert.Equal("Corvette", GameManager.CarName);
		Assert.Equal(1, PlayerPrefs.GetInt("HasCar"));
		// CarActivator is wired while inactive and then activated. It must read PlayerIndex 1 and
		// show only PlayerCars[1].
		CarActivator a = Off("Race").AddComponent<CarActivator>();
		a.PlayerCars = new[] { Obj("A"), Obj("B") };
		a.EnemyCars = new[] { Obj("E") };
		a.gameObject.SetActive(true);
		Assert.True(a.PlayerCars[1].activeSelf && !a.PlayerCars[0].activeSelf);
		// A new garage with a Corvette must paint it with the colour saved on the earlier select.
		Assert.Equal(Paints[1], Garage("Corvette")[0].Body.color);
	}

	[Fact]
	public void ArrowsBrowseWithWrapAndBackLoadsMenu()
	{
		Garage("A", "B", "C");
		// With three cars, left from the first shows the third, and two rights then go 2 to 0 to
		// 1.
		Engine.TapGUI(garage.L_ArrowR);
		Assert.True(cars[2].activeSelf && !cars[0].activeSelf);
		Engine.TapGUI(garage.R_ArrowR);
		Engine.TapGUI(garage.R_ArrowR);
		Assert.True(cars[1].activeSelf);
		Engine.TapGUI(garage.BackR);
		Assert.Equal("Menu", Level);
	}

	[Fact]
	public void BuyOrSelectTakesExactlyThePriceRefusesOneCoinShortAndEnableSelects()
	{
		// 996 minus Cobra's 498 leaves 498, one short of Viper's 499. Exactly 499 then buys Viper
		// and leaves 0.
		PlayerPrefs.SetInt("Money", 996);
		// Cobra's saved colour index 2 must be applied when Cobra is picked again at the end.
		PlayerPrefs.SetInt("Cobra_Color", 2);
		CarLockedNew[] c = NGarage("SpeedBolt", "Viper", "Cobra");
		Assert.False(buyMenu.activeSelf);
		// Picking a car that has not been bought must open the buy menu.
		Pick(1);
		Assert.True(buyMenu.activeSelf);
		Pick(2);
		Buy(c[2]);
		Assert.True(PlayerPrefs.HasKey("1stCar") && PlayerPrefs.HasKey("CobraBought"));
		Assert.Equal((2, 2, "Cobra"), (PlayerPrefs.GetInt("SelectedIndex"), CarActivator.PlayerIndex, GameManager.CarName));
		Assert.True(c[2].myToggle.isChecked);
		Engine.Run(0.25f);
		// A quarter second after the purchase, the one-second BuyMenu clip must be at time 0.75.
		Assert.Equal(0.75f, buyMenu.animation["BuyMenu"].time, 2);
		Pick(1);
		Buy(c[1]);
		Assert.Equal(498, Money);
		PlayerPrefs.SetInt("Money", 499);
		Buy(c[1]);
		Assert.Equal((0, 1, "Viper"), (Money, CarActivator.PlayerIndex, GameManager.CarName));
		// Picking an owned car only selects it. Nothing is charged, the player index and name
		// switch to Cobra, and its saved colour is painted.
		Pick(2);
		Assert.Equal((2, "Cobra"), (CarActivator.PlayerIndex, GameManager.CarName));
		Assert.Equal(Paints[2], c[2].Body.GetColor("_DiffuseColor"));
	}

	[Fact]
	public void SavedCarShowsOnStartAndSelectCarSwaps()
	{
		PlayerPrefs.SetInt("SelectedIndex", 1);
		NGarage("Viper", "SpeedBolt");
		// The saved SelectedIndex 1 must leave car 1 active after Build's frame.
		Assert.True(cars[1].activeSelf);
		SelectedEnabler s = Off("Enabler").AddComponent<SelectedEnabler>();
		s.CarSpecs = s.CarInUse = new[] { Obj("X"), Obj("Y") };
		s.gameObject.SetActive(true);
		Assert.True(s.CarInUse[1].activeSelf);
		// Picking car 0 must switch the shown car from 1 to 0.
		Pick(0);
		Assert.True(cars[0].activeSelf && !cars[1].activeSelf);
	}

	[Fact]
	public void SelectColorPaintsActiveCarAndSaves()
	{
		CarLockedNew[] c = NGarage("Viper", "SpeedBolt");
		Pick(1);
		// The colour goes to the car made active by Pick(1). It is saved under "<car name>_Color"
		// and checks the colour's toggle.
		SelectColor s = Add<SelectColor>("Blue");
		s.myColorIndex = 1;
		s.mySpecs = cars;
		s.myToggle = Add<UIToggle>("Toggle");
		s.SendMessage("OnClick");
		Assert.Equal(Paints[1], c[1].Body.GetColor("_DiffuseColor"));
		Assert.Equal(1, PlayerPrefs.GetInt("SpeedBolt_Color"));
		Assert.True(s.myToggle.isChecked);
	}

	[Fact]
	public void CoinsAndHowManyMoreAreNeeded()
	{
		// With 300 coins, a 500 price needs 200 more and a 299 price is covered.
		PlayerPrefs.SetInt("Money", 300);
		NGarage("SpeedBolt", "Viper");
		UILabel need = Need(buyMenu, 500);
		Pick(1);
		UILabel enough = Need(Obj("Enough"), 299);
		Engine.Frame();
		Assert.Equal("you need 200 more coins to buy this car", need.text);
		Assert.Equal("You have enough coins to buy this car", enough.text);
	}
}
