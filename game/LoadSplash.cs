/*
 * Waits three seconds, sends fadeOut to its own object, allows two seconds for the fade, then
 * loads the Splash scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoadSplash : MonoBehaviour {
	
	public virtual void Start () {
		StartCoroutine(Load());
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual IEnumerator Load (){
		yield return new WaitForSeconds(3);
		
		gameObject.SendMessage("fadeOut");
		yield return new WaitForSeconds(2);
		Application.LoadLevel("Splash");
	}
}
