/*
 * Deactivate switches off the assigned MissionParent object, hiding it along with all its
 * children.
 */
using UnityEngine;

[System.Serializable]
public class DeactiveParent : MonoBehaviour {

public GameObject MissionParent;
public virtual void Start () {
	
}

public virtual void Update () {
	
}

public virtual void Deactivate () {
	MissionParent.SetActive(false);
}



}
