/*
 * One script serves four buttons chosen by flags: resume, restart, exit to NewMenu, or, with none
 * set, pause. Pausing hides the top bar and controls, shows the pause menu and stops time and
 * audio. Restart and exit reset timeScale and audio before loading, since both are global and
 * would carry into the loaded scene.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {
	
	public GameObject TopBar;
	public GameObject Controls;
	public GameObject PauseMenu;
	
	public bool isResume;
	public bool isRestart;
	public bool isExit;
	
	public GameObject fullScreenAd;
	

	// Use this for initialization
	void Start () {
		
		fullScreenAd= GameObject.Find("Interstitial Ad");
		
		
	}
	
	void OnClick () 
	{
		
		if(isResume)
		{
		TopBar.SetActive(true);
		Controls.SetActive(true);
		PauseMenu.SetActive(false);
		Time.timeScale = 1;	
		AudioListener.pause= false;
		}
		else if(isRestart)
		{
		fullScreenAd.SendMessage("ShowBanner");
		Time.timeScale = 1;	
		AudioListener.pause= false;
		Application.LoadLevel(Application.loadedLevelName);
		}
		else if(isExit)
		{
		fullScreenAd.SendMessage("ShowBanner");
		Time.timeScale = 1;	
		AudioListener.pause= false;
		Application.LoadLevel("NewMenu");
		}
		else
		{
		fullScreenAd.SendMessage("ShowBanner");
		TopBar.SetActive(false);
		Controls.SetActive(false);
		PauseMenu.SetActive(true);
		Time.timeScale = 0;	
		AudioListener.pause= true;
		}
		
	}
	
	/// <summary>
	/// Runs the same steps as the pause branch, whatever the flags.
	/// </summary>
	void OnApplicationPause()
	{
		TopBar.SetActive(false);
		Controls.SetActive(false);
		PauseMenu.SetActive(true);
		Time.timeScale = 0;	
		AudioListener.pause= true;
	}
	
}
