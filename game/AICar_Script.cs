using UnityEngine;

[System.Serializable]
public class AICar_Script : MonoBehaviour
{
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;
	public float EngineTorque = 600f;
	/// <summary>
	/// Torques CarGUI switches between to keep the rival near the player.
	/// </summary>
	public float SlowTorque = 300f;
	public float BoostTorque = 900f;
	public float BrakeTorque = 1000f;
	public float MaxSteerAngle = 20f;
	public int myWayPoint;
	public float dist = 5;
	private float torque;
	private Transform[] waypoints;
	private int currentWaypoint;

	public virtual void Start ()
	{
		torque = EngineTorque;
		Transform[] points = GameObject.Find("WayPoint Container").GetComponentsInChildren<Transform>();
		waypoints = new Transform[points.Length - 1];
		System.Array.Copy(points, 1, waypoints, 0, waypoints.Length);
	}

	/// <summary>
	/// Steers toward the next waypoint in proportion to how far it lies to the side, and drives.
	/// </summary>
	public virtual void Update ()
	{
		Vector3 next = waypoints[currentWaypoint].position;
		Vector3 rel = transform.InverseTransformPoint(new Vector3(next.x, transform.position.y, next.z));

		FrontLeftWheel.steerAngle = rel.magnitude > 0 ? MaxSteerAngle * rel.x / rel.magnitude : 0;
		FrontRightWheel.steerAngle = FrontLeftWheel.steerAngle;
		BackLeftWheel.motorTorque = torque;
		BackRightWheel.motorTorque = torque;

		if (rel.magnitude < dist)
		{
			currentWaypoint = (currentWaypoint + 1) % waypoints.Length;
			myWayPoint++;
		}
	}

	public virtual void SlowDown ()
	{
		torque = SlowTorque;
	}

	public virtual void BoostUp ()
	{
		torque = BoostTorque;
	}

	/// <summary>
	/// Sent by CollisionCheck when the player hits this car.
	/// </summary>
	public virtual void Collided ()
	{
		Camera.main.SendMessage("Crash");
	}

	public virtual void DisableControls ()
	{
		torque = 0;
		BackLeftWheel.motorTorque = 0;
		BackRightWheel.motorTorque = 0;
		BackLeftWheel.brakeTorque = BrakeTorque;
		BackRightWheel.brakeTorque = BrakeTorque;
		enabled = false;
	}
}
