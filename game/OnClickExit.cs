/*
 * Quits the application when OnClick is called on this object.
 */
using UnityEngine;

public class OnClickExit : MonoBehaviour {

	
	void Start () {
	
	}
	
 	void OnClick () 
	{
		
		Application.Quit();
	}
	
}
