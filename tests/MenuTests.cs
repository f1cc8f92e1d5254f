/*
 * Checks the menu's Race and Time buttons. Each step builds a fresh GUI manager with its own
 * AudioSource, so the sound count belongs to that step. Race must load the Garage until HasCar is
 * saved and Loading after that, while Time sets the TimeTrial game type and loads Loading.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	GUIManagerJS gui;

	GameObject Menu()
	{
		Camera();
		GameObject manager = Obj("GUIManager");
		manager.AddComponent<AudioSource>();
		gui = manager.AddComponent<GUIManagerJS>();
		manager.AddComponent<InputManagerJS>();
		return manager;
	}

	[Fact]
	public void RaceAsksForTheGarageUntilACarIsSavedThenLoads()
	{
		Menu();
		GameObject race = Button("Race", 0, 0);
		Tap(race);
		Assert.Equal("Garage", Level);

		PlayerPrefs.SetInt("HasCar", 1);
		Menu();
		Tap(Button("Race", 0, 0));
		Assert.Equal("Loading", Level);
		Assert.Single(gui.audio.played);

		Menu();
		Tap(Button("Time", 0, 0));
		Assert.Equal("TimeTrial", GameManager.GameType);
		Assert.Equal("Loading", Level);
	}
}
