/*
 * On click, uses the saved "MenuStatus" flag to swap the bottom bar, exit button and specs for the
 * main button and Google menu.
 */
using UnityEngine;

[System.Serializable]
public class ShowLeaderboard : MonoBehaviour
{
public GameObject GoogleMenu;
	public GameObject MainButton;
	public GameObject BottomBar;
	public GameObject ExitButton;
	public GameObject SPecs;
	public virtual void Awake ()
	{
	}
	public virtual void OnClick ()
	{
		if(PlayerPrefs.HasKey("MenuStatus"))
		{
			if(PlayerPrefs.GetString("MenuStatus") == "false")
			{
				BottomBar.SetActive(false);
				ExitButton.SetActive(false);
				SPecs.SetActive(false);
				MainButton.SetActive(true);
				GoogleMenu.SetActive(true);
			}
			else{
				Debug.Log("Do Nothing");
			}
		}else
		{
			// The first click only stores "false", so the menus switch from the second click
			// onward.
			PlayerPrefs.SetString("MenuStatus", "false");
		}	
	}
}
