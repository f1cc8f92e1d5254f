/*
 * When this object hits a collider tagged Enemy, sends Collided to the root of that collider's
 * hierarchy.
 */
using UnityEngine;

[System.Serializable]
public class CollisionCheck : MonoBehaviour {

public virtual void Start () {
	
}

public virtual void Update () {
	
}

public virtual void OnCollisionEnter (Collision other) {

	if(other.collider.tag == "Enemy")
    other.transform.root.SendMessage("Collided");
}



}
