/*
 * On awake, stops the screen from sleeping and keeps this object alive across scene loads.
 */
using UnityEngine;

[System.Serializable]
public class DontDestry : MonoBehaviour {

public virtual void Awake () {

Screen.sleepTimeout = SleepTimeout.NeverSleep;
            DontDestroyOnLoad(this);
}

public virtual void Update () {
	
}



}
