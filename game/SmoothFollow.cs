/*
 * Chase camera for the Player-tagged object. Each frame, after the target has moved, it eases its
 * yaw and height toward the target's, sits distance behind it and looks at it.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	void Start() 
	{
	target = GameObject.FindWithTag("Player").transform;
	}
	
	void LateUpdate () 
	{
		if (!target) 
			return;
			
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		
		// Damping times deltaTime is the lerp fraction, e.g. rotationDamping 3 at 60 fps closes 5
		// percent of the gap each frame, and LerpAngle takes the short way past 0/360.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		Vector3 position = transform.position;
		position.y = currentHeight;
		transform.position = position;
		
		transform.LookAt (target);
	}
	
}
