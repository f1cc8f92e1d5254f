/*
 * Main menu controller that acts on buttons reported by the raycast input script, choosing an
 * action by the button's GameObject name. A press shrinks the button and a release grows it back;
 * buttons tagged MainButtons also swap between the two ChangeTex textures. Picking an opponent or
 * mode writes the race setup into static fields on GameManager, GetRank, EnemyPicLoader and
 * CarActivator, which later scenes read. Screen changes toggle panel objects and send GoDown or
 * similar messages to the bottom bar.
 */
using UnityEngine;

[System.Serializable]
public class GUIManagerJS : MonoBehaviour {
	/// <summary>
	/// Set in Start by the first instance, or lazily by Instance through a scene search.
	/// </summary>
	[System.NonSerialized]public static GUIManagerJS myInstance;
	/// <summary>
	/// Counts Start calls across all instances. A count above 1 only logs a warning and keeps the
	/// earlier instance cached.
	/// </summary>
	[System.NonSerialized]public static int instances;
	public AudioClip ButtonFX;
	private bool  canClick = true;
	public GameObject MainMenu;
	public GameObject Missions;
	public GameObject BottomBar;
	public GameObject Versus;
	public GameObject ChellangeScreen;
	public string[] MaleNames;
	public string[] FemaleNames;
	public GameObject HelpGO;
	public GameObject SettingsGO;
	public GameObject ExitDialog;
	
	/// <summary>
	/// Searches the scene only when nothing is cached. It returns null if no GUIManagerJS exists,
	/// and callers use the result directly.
	/// </summary>
	public static GUIManagerJS Instance ()
	{
		if (myInstance == null)			
			myInstance = GameObject.FindObjectOfType(typeof(GUIManagerJS)) as GUIManagerJS;
		return myInstance;
	}
	
	public virtual void Start ()
	{
		// Restores normal time speed and unpauses audio, because both are global settings that a
		// previous scene may have changed.
		Time.timeScale = 1.0f;
		AudioListener.pause = false;
		instances++;
		
		if (instances>1)
			Debug.Log("Warning: There are more than one GUIManager at the level");
		else
			myInstance = this;
		
	}

	public virtual void ButtonUp ( Transform button  ){

		// While canClick is false, every release is ignored, including its sound and scaling.
		if (!canClick)
			return;
		
		audio.PlayOneShot(ButtonFX);
		
		if (button.tag =="MainButtons")
			button.renderer.material.mainTexture = button.GetComponent<ChangeTex>().textures[0];
		
		// Reverses ButtonDown's 0.8 shrink, since 1 × 0.8 × 1.25 = 1. A release without a matching
		// press therefore leaves the button larger.
		button.localScale *= 1.25f;

			// Names without a case, and the Achivements and Leads cases, get only the sound and
			// scaling.
			switch(button.name )
		{
			case "Achivements": 
				break;
				
			case "Settings":
				ShowSettings();
				break;
				
			case "Toggle":
				button.SendMessage("Toggle");
				break;
				
			case "Help":
				ShowHelp();
				break;
				
			case "Garage":
				Application.LoadLevel("Garage");
				break;
				
			case "Missions":
				Hide();
				break;
				
			case "Challenges":
				// Challenge prize is fixed at 200. ShowChallenges then replaces EnemyRank and
				// EnemyIndex with random values.
				GameManager.GameType = "Challenge";
				GetRank.EnemyRank = 0;
				EnemyPicLoader.EnemyIndex = 0;
				GameManager.MissionPrize = 200;
				ShowChallenges();
				break;
				
			case "Leads":
				break;
				
			case "Time":
				GameManager.GameType = "TimeTrial";
				// A race needs an owned car, so players without the HasCar key are sent to the
				// Garage scene instead of Loading.
				if( PlayerPrefs.HasKey("HasCar") )
					Application.LoadLevel("Loading");
				else
					Application.LoadLevel("Garage");
				break;
				
			case "Back":
				button.SendMessage("MoveBack");
				break;
				
			case "Exit":
				ShowExit();
				break;
				
			case "Yes":
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
				break;
				
			case "No":
				Application.Quit();
				break;
				
			case "Race":
				if( PlayerPrefs.HasKey("HasCar") )
					Application.LoadLevel("Loading");
				else
					Application.LoadLevel("Garage");
				break;

			// Each opponent case acts only when the button is tagged Available. It sets a Mission
			// race with this name, prize and picture, car and rank indices, sends Deactivate to
			// the button and shows the versus screen. Unavailable returns early, and any other tag
			// has no effect.
			case "Gwen":
				
				if (button.tag == "Available")
				{
					GameManager.GameType = "Mission";
					GameManager.EnemyName = button.name;
					GameManager.MissionPrize = 100;
					GameManager.isBoss = false;
					EnemyPicLoader.EnemyIndex = 0;
					CarActivator.EnemyIndex = 0;
					GetRank.EnemyRank = 1;
					button.SendMessage("Deactivate");
					ShowVersus();
					
				}
				else if (button.tag == "Unavailable")
				{
					return;
				}
				break;
			
			case "Tom":
				
				if (button.tag == "Available")
				{
					GameManager.GameType = "Mission";
					GameManager.EnemyName = button.name;
					GameManager.MissionPrize = 100;
					GameManager.isBoss = false;
					EnemyPicLoader.EnemyIndex = 1;
					GetRank.EnemyRank = 1;
					CarActivator.EnemyIndex = 0;
					button.SendMessage("Deactivate");
					ShowVersus();
					
				}
				
				else if (button.tag == "Unavailable")
				{
					return;
				}
				break;
			case "Tonya":
				
				if (button.tag == "Available")
				{
					
					GameManager.GameType = "Mission";
					GameManager.EnemyName = button.name;
					// Boss opponents pay 500 and set isBoss, so winning their race in FinishGame
					// advances the saved Mission counter. Ordinary opponents pay 100.
					GameManager.MissionPrize = 500;
					GameManager.isBoss = true;
					EnemyPicLoader.EnemyIndex = 2;
					CarActivator.EnemyIndex = 1;
					GetRank.EnemyRank = 4;
					button.SendMessage("Deactivate");
					ShowVersus();
				}
				else if (button.tag == "Unavailable")
				{
					return;
				}
				
				break;
			case "Mike":
				
				if (button.tag == "Available")
				{
					
					// Picking this opponent stores the Boss key once; an existing value is never
					// overwritten.
					if( !PlayerPrefs.HasKey("Boss") )
						PlayerPrefs.SetString("Boss","Done");
					
					GameManager.GameType = "Mission";
					GameManager.EnemyName = button.name;
					GameManager.MissionPrize = 100;
					GameManager.isBoss = false;
					EnemyPicLoader.EnemyIndex = 1;
					CarActivator.EnemyIndex = 1;
					GetRank.EnemyRank = 2;
					button.SendMessage("Deactivate");
					ShowVersus();
				}
				else if (button.tag == "Unavailable")
				{
					return;
				}
				break;
			case "Julia":
				
				if (button.tag == "Available")
				{
					GameManager.GameType = "Mission";
					GameManager.EnemyName = button.name;
					GameManager.MissionPrize = 100;
					GameManager.isBoss = false;
					EnemyPicLoader.EnemyIndex = 0;
					GetRank.EnemyRank = 2;
					CarActivator.EnemyIndex = 1;
					button.SendMessage("Deactivate");
					ShowVersus();
				}
				else if (button.tag == "Unavailable")
				{
					return;
				}
				break;
			case "Lisa":
				
				if (button.tag == "Available")
				{
					
					GameManager.GameType = "Mission";
					GameManager.EnemyName = button.name;
					GameManager.MissionPrize = 500;
					GameManager.isBoss = true;
					EnemyPicLoader.EnemyIndex = 3;
					CarActivator.EnemyIndex = 2;
					GetRank.EnemyRank = 6;
					button.SendMessage("Deactivate");
					ShowVersus();
				}
				else if (button.tag == "Unavailable")
				{
					return;
				}
				
				break;
			case "Peter":
				
				if (button.tag == "Available")
				{
					GameManager.GameType = "Mission";
					GameManager.EnemyName = button.name;
					GameManager.MissionPrize = 100;
					GameManager.isBoss = false;
					EnemyPicLoader.EnemyIndex = 1;
					CarActivator.EnemyIndex = 2;
					GetRank.EnemyRank = 4;
					button.SendMessage("Deactivate");
					ShowVersus();
				}
				else if (button.tag == "Unavailable")
				{
					return;
				}
				break;
			case "Aletha":
				
				if (button.tag == "Available")
				{
					GameManager.GameType = "Mission";
					GameManager.EnemyName = button.name;
					GameManager.MissionPrize = 100;
					GameManager.isBoss = false;
					EnemyPicLoader.EnemyIndex = 0;
					GetRank.EnemyRank = 4;
					CarActivator.EnemyIndex = 2;
					button.SendMessage("Deactivate");
					ShowVersus();
				}
				else if (button.tag == "Unavailable")
				{
					return;
				}
				break;
			case "Robert":
				
				if (button.tag == "Available")
				{
					
					GameManager.GameType = "Mission";
					GameManager.EnemyName = button.name;
					GameManager.MissionPrize = 500;
					GameManager.isBoss = true;
					EnemyPicLoader.EnemyIndex = 4;
					CarActivator.EnemyIndex = 3;
					GetRank.EnemyRank = 8;
					button.SendMessage("Deactivate");
					ShowVersus();
				}
				else if (button.tag == "Unavailable")
				{
					return;
				}
				
				break;
			case "Maria":
				
				if (button.tag == "Available")
				{
					GameManager.GameType = "Mission";
					GameManager.EnemyName = button.name;
					GameManager.MissionPrize = 100;
					GameManager.isBoss = false;
					EnemyPicLoader.EnemyIndex = 0;
					CarActivator.EnemyIndex = 3;
					GetRank.EnemyRank = 6;
					button.SendMessage("Deactivate");
					ShowVersus();
				}
				else if (button.tag == "Unavailable")
				{
					return;
				}
				break;
			case "Greg":
				
				if (button.tag == "Available")
				{
					GameManager.GameType = "Mission";
					GameManager.EnemyName = button.name;
					GameManager.MissionPrize = 100;
					GameManager.isBoss = false;
					EnemyPicLoader.EnemyIndex = 1;
					GetRank.EnemyRank = 6;
					CarActivator.EnemyIndex = 3;
					button.SendMessage("Deactivate");
					ShowVersus();
				}
				else if (button.tag == "Unavailable")
				{
					return;
				}
				break;
			case "Misty":
				
				if (button.tag == "Available")
				{
					
					GameManager.GameType = "Mission";
					GameManager.EnemyName = button.name;
					GameManager.MissionPrize = 500;
					GameManager.isBoss = true;
					EnemyPicLoader.EnemyIndex = 5;
					CarActivator.EnemyIndex = 4;
					GetRank.EnemyRank = 10;
					button.SendMessage("Deactivate");
					ShowVersus();
				}
				else if (button.tag == "Unavailable")
				{
					return;
				}
				
				break;
			case "Diana":
				
				if (button.tag == "Available")
				{
					GameManager.GameType = "Mission";
					GameManager.EnemyName = button.name;
					GameManager.MissionPrize = 100;
					GameManager.isBoss = false;
					EnemyPicLoader.EnemyIndex = 0;
					CarActivator.EnemyIndex = 4;
					GetRank.EnemyRank = 8;
					button.SendMessage("Deactivate");
					ShowVersus();
				}
				else if (button.tag == "Unavailable")
				{
					return;
				}
				break;
			case "Drew":
				
				if (button.tag == "Available")
				{
					GameManager.GameType = "Mission";
					GameManager.EnemyName = button.name;
					GameManager.MissionPrize = 100;
					GameManager.isBoss = false;
					EnemyPicLoader.EnemyIndex = 1;
					GetRank.EnemyRank = 8;
					CarActivator.EnemyIndex = 4;
					button.SendMessage("Deactivate");
					ShowVersus();
				}
				else if (button.tag == "Unavailable")
				{
					return;
				}
				break;
			case "Josef":
				
				if (button.tag == "Available")
				{
					GameManager.GameType = "Mission";
					GameManager.EnemyName = button.name;
					GameManager.MissionPrize = 500;
					GameManager.isBoss = true;
					EnemyPicLoader.EnemyIndex = 6;
					CarActivator.EnemyIndex = 5;
					GetRank.EnemyRank = 15;
					button.SendMessage("Deactivate");
					ShowVersus();
				}
				else if (button.tag == "Unavailable")
				{
					return;
				}
				
				break;
		}
		
	}
	
	/// <summary>
	/// Gives press feedback only; the button's action waits for ButtonUp on release.
	/// </summary>
	public virtual void ButtonDown ( Transform button  ){

		if (!canClick)
			return;
			
		if (button.tag =="MainButtons")
			button.renderer.material.mainTexture = button.GetComponent<ChangeTex>().textures[1];
		
		button.localScale *= 0.8f;
		
		
	}

	/// <summary>
	/// Leaves the main menu for the mission list and lowers the bottom bar.
	/// </summary>
	public virtual void Hide (){
		MainMenu.SetActive(false);
		Missions.SetActive(true);
		BottomBar.SendMessage("GoDown");
	}
	
	
	/// <summary>
	/// Replaces the mission list with the versus screen, which every available opponent case opens.
	/// </summary>
	public virtual void ShowVersus (){
		Missions.SetActive(false);
		Versus.SetActive(true);
	}
	
	public virtual void Click (){
		audio.PlayOneShot(ButtonFX);
	}
	public virtual void ShowChallenges (){
		
		// Integer Random.Range excludes its upper bound, so the rank is 1 to 7, the picture index
		// is 0 or 1, and the name index covers the whole array.
		GetRank.EnemyRank = Random.Range(1,8);
		EnemyPicLoader.EnemyIndex = Random.Range(0,2);
		
		// Index 0 takes a female name and index 1 a male one. Each array must be non-empty,
		// because index 0 of an empty array throws.
		if (EnemyPicLoader.EnemyIndex == 0)
			GameManager.EnemyName = FemaleNames[Random.Range(0,FemaleNames.Length)];
		else if (EnemyPicLoader.EnemyIndex == 1)
			GameManager.EnemyName = MaleNames[Random.Range(0,MaleNames.Length)];

		// Same screen swap as the other Show methods: hide the main menu, show the target panel,
		// lower the bottom bar.
		MainMenu.SetActive(false);
		ChellangeScreen.SetActive(true);
		BottomBar.SendMessage("GoDown");
	}


	public virtual void Awake () {
	}

	public virtual void ShowHelp (){
		MainMenu.SetActive(false);
		BottomBar.SendMessage("GoDown");
		HelpGO.SetActive(true);
	}
	
	public virtual void ShowSettings (){
		MainMenu.SetActive(false);
		SettingsGO.SetActive(true);
		BottomBar.SendMessage("GoDown");
	}
	
	public virtual void ShowExit ()	{
		MainMenu.SetActive(false);
		BottomBar.SendMessage("GoDown");
		ExitDialog.SetActive(true);
	}
}
