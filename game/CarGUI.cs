/*
 * Draws the in-race HUD with Unity's immediate-mode GUI, runs the lap timer and handles the end of
 * the race for the player car. Each frame, Update reads the waypoint indices of the player and of
 * the object tagged "Enemy". It uses them to order the two portraits and to send SlowDown or
 * BoostUp to the enemy. Once CarCheckpoint.currentLap reaches 2, it starts the Finish coroutine a
 * single time. Finish picks a win, time-trial or loss outcome, freezes the car, writes results to
 * PlayerPrefs and loads a menu scene. The timer runs only after StartNow is called. The pause and
 * help screens stop Time.timeScale and audio, and each way out of them restores both.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CarGUI : MonoBehaviour 
{
	/// <summary>
	/// Every Rect field is laid out for this reference resolution, and OnGUI scales it to the real
	/// screen.
	/// </summary>
	public float native_width = 1280;
	public float native_height = 800;
	public float speed;
	public Texture2D SpeedoMeter;
	public Rect SpeedoMeterR = new Rect(0,0,0,0);
	public GUISkin mySkin;
	
	public Rect SpeedR = new Rect(0,0,0,0);
	
	public Texture2D TimerTex;
	public Rect TimerR = new Rect(0,0,0,0);
	public float timecount;
	/// <summary>
	/// Set by StartNow; the timer shown on screen is Time.time minus this value.
	/// </summary>
	float starttime;
	string timeCounter;
	public Rect timerR = new Rect(0,0,0,0);

	public Rect GearR = new Rect(0,0,0,0);
	
	public GUIStyle HelpStyle;
	public Rect HelpR = new Rect(0,0,0,0);
	
	public Texture2D PlayerStatus;
	public Rect StatusR = new Rect(0,0,0,0);
	
	public Texture2D PlayerPic;
	public Texture2D[] EnemyPic;
	public int Index;
	
	public Rect UpRect = new Rect(0,0,0,0);
	public Rect DownRect = new Rect(0,0,0,0);
	
	string PlayerName = "Player";
	public string EnemyName = "Enemy";
	
	public Rect PlayerNameR = new Rect(0,0,0,0);
	public Rect EnemyNameR = new Rect(0,0,0,0);
	
	public Rect Name1 = new Rect(0,0,0,0);
	public Rect Name2 = new Rect(0,0,0,0);
	public Rect PlayerR = new Rect(0,0,0,0);
	public Rect EnemyR = new Rect(0,0,0,0);
	public GameObject Enemy;
	/// <summary>
	/// Waypoint indices copied in Update outside TimeTrial mode; Finish compares them to decide
	/// whether the player won.
	/// </summary>
	public int EnemyPos;
	public int myPos;
	
	public Rect PauseR = new Rect(0,0,0,0);
	public GUIStyle PauseStyle;
	public bool ShowPause;
	
	/// <summary>
	/// Cleared by Finish so the speedometer, timer and buttons disappear once the race is over.
	/// </summary>
	public bool show = true;
	bool ShowHelp;
	
	public GUIStyle Resume;
	public GUIStyle MainMenu;
	public Rect ResumeR = new Rect(0,0,0,0);
	public Rect MainMenuR = new Rect(0,0,0,0);	
	public Texture2D HelpInfo;
	public Rect HelpInfoR = new Rect(0,0,0,0);
	
	public bool start;
	
	public Texture2D showWin;
	public Rect WinR = new Rect(0,0,0,0);
	
	public Texture2D showLose;
	public bool win;
	public bool lose;
	
	public int TimeMiliSec;
	
	public int Difference;
	
	public GameObject AdMobBanner;
	public GameObject AdMobFull;
	
	public virtual void Awake ()
	{	
		AdMobBanner = GameObject.FindWithTag ("Banner"); 
		AdMobFull = GameObject.FindWithTag ("Fullscreen");
		
		PlayerName = PlayerPrefs.GetString ("PlayerName");
		
		AdMobBanner.SendMessage ("HideBanner"); 
	}
	
	/// <summary>
	/// Lets AddPrize pay out only one time; Start sets it back to true for each race.
	/// </summary>
	public bool once = true;
	
	public virtual void Start () 
	{
		Enemy = GameObject.FindWithTag ("Enemy");
		AdMobBanner.SendMessage ("HideBanner"); 
		once = true;			
		// Time.timeScale is global and survives scene loads, so it is reset here in case the
		// previous scene ended while paused.
		Time.timeScale = 1;
		EnemyName = GameManager.EnemyName;
	}
	
	public bool TimeTrial;
	
	public virtual void StartNow ()
	{
		start = true;
		starttime = Time.time;
	}
	
	public Texture2D TimeScreen;
	public Rect TimeTrialR = new Rect(0,0,0,0);
	
	public Rect TotalTimeR = new Rect(0,0,0,0);
	
	public int Rank;
	public Rect RankR = new Rect(674,394,0,0);
	public Rect MenuR = new Rect(0,0,0,0);
	
	public GUIStyle Post;
	public Rect PostR = new Rect(0,0,0,0);
	
	public virtual void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape) == true)
			PauseNow();
		
		// currentLap stays at 2 on later frames, so endIt keeps Finish from being started again.
		if(CarCheckpoint.currentLap == 2 && !endIt)
		{
			StartCoroutine(Finish());
			endIt = true;
		}
		

		// Example: a velocity of 10 m/s gives floor(10 * 2.237 * 1.5) = floor(33.555) = 33.
		speed = Mathf.FloorToInt(rigidbody.velocity.magnitude * 2.237f * 1.5f);
		
		if(GameManager.GameType != "TimeTrial")
		{
			// After a result is set, waypoint tracking stops, so the portrait order and the enemy
			// speed commands stay frozen.
			if(win == true || lose == true)
			{
				
			}
			else
			{
				EnemyPos = Enemy.GetComponent<AICar_Script>().myWayPoint;
				myPos = gameObject.GetComponent<PlayerCar_Script>().myWayPoint;
				
				Difference = EnemyPos - myPos;
				
				// A gap of exactly 4 or 5 waypoints sends nothing. Example: enemy at 12 and player
				// at 6 gives 6, so the enemy is told to SlowDown; enemy at 8 and player at 6 gives
				// 2, so it gets BoostUp.
				if(Difference > 5)
				{
					Enemy.SendMessage("SlowDown",SendMessageOptions.DontRequireReceiver);
				}
				
				else if(Difference < 4)
				{
					Enemy.SendMessage("BoostUp",SendMessageOptions.DontRequireReceiver);
				}
				
				// A higher waypoint index means further along, so that car takes UpRect. On a tie
				// the player keeps UpRect but takes the Name2 label.
				if(myPos < EnemyPos)
				{
					PlayerR = DownRect;
					PlayerNameR = Name2;
					
					EnemyR = UpRect;
					EnemyNameR = Name1;
				}
				
				if(myPos > EnemyPos)
				{
					PlayerR = UpRect;
					PlayerNameR = Name1;
					
					EnemyR = DownRect;
					EnemyNameR = Name2;
				}
				
				if(myPos == EnemyPos)
				{
					PlayerR = UpRect;
					PlayerNameR = Name2;
					
					EnemyR = DownRect;
					EnemyNameR = Name1;
				}	
			}	
		}
		
		
		if(start == true)
		{
			timecount = Time.time - starttime;
    	
			int min = (int)(Mathf.Floor(timecount / 60));
			// The third field is tenths of a second: 75.37 s gives min 1, sec 15, tenths 3 and
			// prints "01:15:03".
			int sec = (int)(timecount % 60);
			int tenths = (int)(timecount * 10 % 10);
			
			// Example: 75.37 s stores 75370.
			TimeMiliSec = (int)(timecount * 1000f);
			
	    	timeCounter = string.Format("{0:00}:{1:00}:{2:00}", min,sec,tenths);
		}
		
	}
	
	public virtual void OnGUI()
	{						
		// Example: a 1920x1200 screen gives rx = ry = 1.5, so a Rect authored at 100,100 is drawn
		// at 150,150.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
			
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3
			(rx, ry, 1));
			
		
		//HUD
		if(!ShowPause)
		{
			if(show)
			{
				GUI.DrawTexture(SpeedoMeterR,SpeedoMeter,ScaleMode.ScaleToFit,true);
				GUI.Label(SpeedR,speed.ToString(),mySkin.customStyles[0]);
				GUI.Label(GearR,PlayerCar_Script.myGear.ToString(),mySkin.customStyles[1]);
				
				GUI.DrawTexture(TimerR,TimerTex,ScaleMode.ScaleToFit,true);
				GUI.Label(timerR,timeCounter,mySkin.customStyles[1]);
				
				// Help stops time and audio but leaves PlayerCar_Script enabled. While help is
				// open, this button is hidden and the ShowHelp block below draws the one that
				// closes it.
				if(!ShowHelp && GUI.Button(HelpR, "",HelpStyle))
				{
					Camera.main.SendMessage("Click");
					Time.timeScale = 0;
					AudioListener.pause = true;
					ShowHelp = true;
				}
				
				
				//MP
				if(GameManager.GameType != "TimeTrial")
				{
					GUI.DrawTexture(StatusR,PlayerStatus,ScaleMode.ScaleToFit,true);
					GUI.Label(PlayerNameR,PlayerName,mySkin.customStyles[1]);
					GUI.Label(EnemyNameR,EnemyName,mySkin.customStyles[1]);
				}
				
				//Pause
				if(GUI.Button(PauseR, "",PauseStyle))
				{
					// Pause is ignored while help is open. Unlike PauseNow, this path also shows
					// both ad banners.
					if(!ShowHelp)
					{
						Camera.main.SendMessage("Click");
						gameObject.GetComponent<PlayerCar_Script>().enabled = false;
						AdMobBanner.SendMessage ("ShowBanner"); 
						AdMobFull.SendMessage ("ShowBanner");
						Time.timeScale = 0;
						AudioListener.pause = true;
						ShowPause = true;
					}
				}
			}
			
		}
		
		// The pause menu is drawn whether or not show is set.
		if(ShowPause)
		{
			if(GUI.Button(ResumeR, "", Resume))
			{
				Camera.main.SendMessage("Click");
				Time.timeScale = 1;
				AudioListener.pause = false;
				gameObject.GetComponent<PlayerCar_Script>().enabled = true;
				ShowPause = false;
				AdMobBanner.SendMessage ("HideBanner"); 
			}
			
			// Time and audio are restored before leaving, because the paused timeScale would
			// otherwise carry into the menu scene.
			if(GUI.Button(MainMenuR, "", MainMenu))
			{
				Camera.main.SendMessage("Click");
				Time.timeScale = 1;
				AudioListener.pause = false;

				AdMobFull.SendMessage ("ShowBanner");
				Application.LoadLevel("NewMenu");
			}
		}
		
		if(ShowHelp)
		{
			GUI.DrawTexture(HelpInfoR, HelpInfo,ScaleMode.ScaleToFit,true);
			
			if(GUI.Button(HelpR, "",HelpStyle))
			{
				Time.timeScale = 1;
				AudioListener.pause = false;
				Camera.main.SendMessage("Click");
				ShowHelp = false;
			}
		}
		
		if(win)
		{
			GUI.DrawTexture(WinR,showWin,ScaleMode.ScaleToFit,true);
		}
		
		if(lose)
		{
			GUI.DrawTexture(WinR,showLose,ScaleMode.ScaleToFit,true);
		}
		
		// Set only by the time-trial branch of Finish. Rank is read from PlayerPrefs on every GUI
		// pass.
		if(TimeTrial)
		{
			GUI.DrawTexture(TimeTrialR, TimeScreen, ScaleMode.ScaleToFit,true);
			GUI.Label(TotalTimeR,timeCounter,mySkin.customStyles[1]);
			
			Rank = PlayerPrefs.GetInt("Rank");
			GUI.Label(RankR,Rank.ToString(),mySkin.customStyles[1]);
			
			if(GUI.Button(MenuR,"",MainMenu))
			{
				Application.LoadLevel("Menu");
			}
			
			if(GUI.Button(PostR,"",Post))
			{
				
			}
		}
	}
	
	public bool endIt;
	
	public virtual IEnumerator Finish()  
	{   
		// Uses the last waypoint indices copied in Update. A tie does not count as a win, and in
		// TimeTrial mode Update does not refresh these values.
		if(myPos > EnemyPos)
		{
			start = false;
			show = false;
			
			audio.mute = true;
			
			// WaitForSeconds uses scaled time. The car keeps moving for 1.2 s before it is made
			// kinematic and its control script is disabled.
			yield return new WaitForSeconds(1.2f);
			
			rigidbody.isKinematic = true;
			Camera.main.GetComponent<BlurEffect>().enabled = true;
			GetComponent<PlayerCar_Script>().enabled = false;
			win = true;
            
			if(GameManager.GameType == "Mission")
			{
				// Stores the mission result under the enemy's name as the PlayerPrefs key.
				PlayerPrefs.SetString(GameManager.EnemyName,"Win");
				
				if(GameManager.isBoss == true)
				{
					// The saved mission counter moves forward only after beating a boss.
					int mission = PlayerPrefs.GetInt("Mission");
					mission ++;
					PlayerPrefs.SetInt("Mission",mission);
					GameManager.isBoss = false;
				}
				
			}
			AddPrize();
			yield return new WaitForSeconds(2);
			
			AdMobBanner.SendMessage ("ShowBanner"); 
			AdMobFull.SendMessage ("ShowBanner");
			
			yield return new WaitForSeconds(2);
			
			Application.LoadLevel("NewMenu");
		}						
		
		else if(GameManager.GameType == "TimeTrial")
		{	
			start = false;
			show = false;
			
			audio.mute = true;
			
			yield return new WaitForSeconds(1.2f);
			
			rigidbody.isKinematic = true;
			Camera.main.GetComponent<BlurEffect>().enabled = true;
			GetComponent<PlayerCar_Script>().enabled = false;
			TimeTrial = true;
		}
		
		else
		{
			start = false;
			show = false;
			
			audio.mute = true;
			
			yield return new WaitForSeconds(1.2f);

			rigidbody.isKinematic = true;
			Camera.main.GetComponent<BlurEffect>().enabled = true;
			GetComponent<PlayerCar_Script>().enabled = false;
			lose = true;
			
			yield return new WaitForSeconds(2);
			
			AdMobFull.SendMessage ("ShowBanner");
			
			// Time and audio are set back before the menu loads, as in the pause menu's exit.
			Time.timeScale = 1;
			AudioListener.pause = false;
			
			yield return new WaitForSeconds(2);	
			
			Application.LoadLevel("NewMenu");
		}
	}
	
	/// <summary>
	/// Called for the Escape key. It pauses the same way as the pause button but shows no ad
	/// banners.
	/// </summary>
	public virtual void PauseNow()
	{
		if(!ShowHelp)
		{
			gameObject.GetComponent<PlayerCar_Script>().enabled = false;
			Time.timeScale = 0;
			AudioListener.pause = true;
			ShowPause = true;
		}
	}
	
	public virtual void  AddPrize ()
	{
		if(once == true)
		{
			// Each win adds one rank and MissionPrize money. Example: 500 saved money plus a prize
			// of 250 stores 750.
			int rank = PlayerPrefs.GetInt("Rank");
			rank ++;
			PlayerPrefs.SetInt("Rank",rank);
	
			int money = PlayerPrefs.GetInt("Money");
			money += GameManager.MissionPrize;
			PlayerPrefs.SetInt("Money",money);
			
			once = false;
		}
	}
}
