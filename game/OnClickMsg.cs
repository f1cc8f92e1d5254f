/*
 * On click, sends the msg string as a message to ReceiverGO.
 */
using UnityEngine;

public class OnClickMsg : MonoBehaviour {
	
 	
	public GameObject ReceiverGO;
	public string msg;
	
	void Start () {
	
	}
	
 	void OnClick () 
	{
		ReceiverGO.SendMessage(msg);
	}
	
}
