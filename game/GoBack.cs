/*
 * Slides a mission panel away. MoveBack, reached through the menu's Back message, plays the named
 * clip once and waits its full length before restoring the main menu.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GoBack : MonoBehaviour {
	
	public GameObject MainMenu;
	public string MoveBackAnim  = "MissionRight";
	public bool isLast;
	public GameObject Bar;
	public GameObject MissionParent;
	
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
	
	public virtual IEnumerator MoveBack (){
		
		animation[MoveBackAnim].wrapMode = WrapMode.Once;
		animation.Play(MoveBackAnim);
		yield return new WaitForSeconds(animation[MoveBackAnim].length);
		MainMenu.SetActive(true);
		
		// Only the panel marked isLast raises the bar, and MissionParent is deactivated after
		// that.
		if( isLast )
			Bar.SendMessage("GoUp");
		
		MissionParent.SetActive(false);
		
	}
}
