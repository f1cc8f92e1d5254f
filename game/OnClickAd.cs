/*
 * Responds to a button click by either quitting the app or showing a StartApp ad and loading a
 * rewarded video. A nested listener pays the reward when a video completes, then tells the credit
 * manager to refresh.
 */
using UnityEngine;

public class OnClickAd : MonoBehaviour
{
	public bool isExit;
	int counter = 0 ;
	public GameObject creditManager;
	
	void Start()
	{
		creditManager = GameObject.Find("CreditManager");
		StartApp.StartAppWrapper.init();		
		StartApp.StartAppWrapper.loadAd();
		
		StartApp.StartAppWrapper.VideoListener videoListener = new VideoListernerImplementation();
		StartApp.StartAppWrapper.setVideoListener(videoListener);

	}
	
	void OnClick()
	{
		if (isExit)
		{
			// The app quits only when the wrapper returns false for this object's name.
			if (!StartApp.StartAppWrapper.onBackPressed (this.gameObject.name))
			{
				exit();
			}
		}
		else 
		{
			showRewardedVideo ();
		}
	}

	public void showRewardedVideo() {
		StartApp.StartAppWrapper.showAd();
		StartApp.StartAppWrapper.loadAd(StartApp.StartAppWrapper.AdMode.REWARDED_VIDEO);
	}

	public void UpdateData()
	{

		creditManager.SendMessage("UpdateCredits");
	}

	void exit()
	{
		Application.Quit();
	}

	public class VideoListernerImplementation :StartApp.StartAppWrapper.VideoListener
	{
		public void onVideoCompleted()
		{
			int money = PlayerPrefs.GetInt("Money");
			// The integer Range excludes its maximum, so this adds 5 to 9.
			money = money + Random.Range(5,10);
			PlayerPrefs.SetInt("Money",money);
			// The listener holds no reference to this component, so it finds a live OnClickAd in
			// the scene to refresh the credits.
			OnClickAd instance = (OnClickAd)Object.FindObjectOfType(typeof(OnClickAd));
			if (instance != null)
				instance.UpdateData();
		}
	}

}
