/*
 * Waits three seconds, sends fadeOut to the main camera, allows one second for the fade, then
 * loads the NewMenu scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelLoad : MonoBehaviour {

	public virtual void Start () {
		StartCoroutine(Load ());
	}
	
	public virtual void Update () {
	}
	
	public virtual IEnumerator Load (){
		
		yield return new WaitForSeconds(3);
		
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(1);

		Application.LoadLevel("NewMenu");
	}
}
