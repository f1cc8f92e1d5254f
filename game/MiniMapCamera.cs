using UnityEngine;

public class MiniMapCamera : MonoBehaviour {

	public Transform Player;
	
	void Awake()
	{
		Player = GameObject.FindWithTag("Player").transform;
	}
	
	void Update()
	{
		// Follows the player on x and z only; the camera keeps its own height.
		Vector3 pos = transform.position;
		pos.x = Player.position.x;
		pos.z = Player.position.z;
		transform.position = pos;
		// Turns with the player's heading and keeps its own tilt.
		Vector3 rot = transform.eulerAngles;
		rot.y = Player.eulerAngles.y;
		transform.eulerAngles = rot;
	}
	
}
