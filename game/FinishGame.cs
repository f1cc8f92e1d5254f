/*
 * Ends a race. It freezes the timer and, in Mission mode, treats a position label of "1" as a win,
 * saving the result and prize to PlayerPrefs. FinishIt runs as a coroutine started by LapFinished.
 * After a pause it shows the interstitial, hides every Contents object, opens FinishMenu and
 * starts StopTime, which disables car controls and loads NewMenu. Start must have found the
 * player, enemy and ad objects before this runs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FinishGame : MonoBehaviour {
	private string TotalTime = "";
	public UILabel TimerUI;
	public GameObject FinishMenu;
	public RaceTimer TimerObj;
	public GameObject fullScreenAd;
	public GameObject PlayerCar;
	public GameObject EnemyCar;
	public UILabel PositionLabel;
	public bool Win;
	public bool lose;
	public GameObject[] Contents;

	public virtual void Start () {
		PlayerCar = GameObject.FindWithTag("Player");
		EnemyCar = GameObject.FindWithTag("Enemy");
		fullScreenAd = GameObject.Find("Interstitial Ad");
	}
	
	public virtual IEnumerator FinishIt (){
		
		// TotalTime takes the on-screen time before the timer is stopped.
		TotalTime = TimerUI.text;
		TimerObj.StopTimer();
		
		if( GameManager.GameType == "Mission" )
		{
			if( PositionLabel.text == "1" )
			{
				Win = true;
				PlayerPrefs.SetString("WinStatus","Win");
				PlayerPrefs.SetString(GameManager.EnemyName,"Win");
				
				// Only a boss win advances the saved Mission counter. Clearing isBoss stops a
				// later race from advancing it again.
				if( GameManager.isBoss )
				{
					int Index = PlayerPrefs.GetInt("Mission");
					Index++;
					PlayerPrefs.SetInt("Mission",Index);
					GameManager.isBoss = false;
				}
				
				AddPrize();
				yield return new WaitForSeconds(2);
			}
			else
			{
				PlayerPrefs.SetString("WinStatus","Failed");
				lose = true;
			}
		}
		
		fullScreenAd.SendMessage("ShowBanner");
		yield return new WaitForSeconds(1.2f);
		
		for( int i = 0; i < Contents.Length; i++ )
			Contents[i].SetActive(false);
		
		FinishMenu.SetActive(true);
		StartCoroutine(StopTime());
	}
	
	public virtual IEnumerator StopTime (){
		yield return new WaitForSeconds(1.2f);
		Debug.Log("Time 0 ho gya jay");
		PlayerCar.SendMessage("DisableControls");
		
		if( GameManager.GameType == "Mission" )
			EnemyCar.SendMessage("DisableControls");
		
		Application.LoadLevel("NewMenu");
	}
	
	/// <summary>
	/// Missing keys read as 0, so a first win with a prize of 100 gives Rank 1 and Money 100.
	/// </summary>
	public virtual void AddPrize (){
		int rank = PlayerPrefs.GetInt("Rank");
		rank++;
		PlayerPrefs.SetInt("Rank",rank);
		
		int money = PlayerPrefs.GetInt("Money");
		money += GameManager.MissionPrize;
		PlayerPrefs.SetInt("Money",money);
	}
}
