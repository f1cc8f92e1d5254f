/*
 * Each frame, after movement, places the camera behind and above the Player-tagged object, easing
 * its yaw and height toward the target's, then aims at it. BoostingEffect plays a clip and pulls
 * the follow distance toward 10 for two seconds, then toward 6 for two more.
 */
using UnityEngine;
using System.Collections;
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class Camera_smoothfollow : MonoBehaviour {

public Transform target;
public float distance = 10.0f;
public float height = 5.0f;
public float heightDamping = 2.0f;
public float rotationDamping = 3.0f;
public bool boost = false;
public bool boostBack = false;
float yVelocity = 0.5f;
float ActualDistance = 7;
public AudioClip boostClip;

public virtual void Start () {
target = GameObject.FindWithTag("Player").transform;
}

public virtual void LateUpdate () {

	if (!target)
		return;

	float wantedRotationAngle = target.eulerAngles.y;
	float wantedHeight = target.position.y + height;

	float currentRotationAngle = transform.eulerAngles.y;
	float currentHeight = transform.position.y;
	
	// Damping times deltaTime is the step fraction: 3 × 0.02 s eases 6% of the remaining yaw per
	// frame.
	currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

	currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

	Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

	transform.position = target.position;
	transform.position -= currentRotation * Vector3.forward * distance;

	transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
	
	transform.LookAt (target);
	
	if(boost){
	
		// Each frame moves distance 2% of the gap toward 10, so 6 becomes 6.08.
		distance = Mathf.Lerp(distance,10.0f,0.02f);

	}
	if(boostBack){
	
		distance = Mathf.Lerp(distance,6.0f,0.02f);
	}
}

public virtual IEnumerator BoostingEffect () {

audio.PlayOneShot(boostClip);

boost = true;

yield return new WaitForSeconds(2);

boostBack = true;

boost = false;

yield return new WaitForSeconds(2);

boostBack = false;
}

}
