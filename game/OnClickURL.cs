/*
 * Opens a fixed privacy policy web page when OnClick is called.
 */
using UnityEngine;

public class OnClickURL : MonoBehaviour {

	
	void Start () {
	
	}
	
 	void OnClick () 
	{
		
		Application.OpenURL("https://www.gamestudio.example/privacy_policy_Mafia.html");
	
	}
	
}
