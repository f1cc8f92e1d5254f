/*
 * Loads the NewLevel scene in the background; yielding the operation resumes this coroutine when
 * loading finishes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoadLevel : MonoBehaviour {
	
	public virtual IEnumerator Start () {

		AsyncOperation async = Application.LoadLevelAsync("NewLevel");
		yield return async;

	}
	
	public virtual void Update () {
	}
}
