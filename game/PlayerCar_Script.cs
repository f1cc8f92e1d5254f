using UnityEngine;

[System.Serializable]
public class PlayerCar_Script : MonoBehaviour
{
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;
	public float EngineTorque = 600f;
	public float BrakeTorque = 1000f;
	public float MaxSteerAngle = 20f;
	/// <summary>
	/// Top speed of each gear in m/s; past the last one the car stays in top gear.
	/// </summary>
	public float[] GearSpeeds = { 10f, 20f, 30f, 40f, 50f };
	/// <summary>
	/// Gear shown by CarGUI, from 1.
	/// </summary>
	public static int myGear = 1;
	/// <summary>
	/// Waypoints passed since the start; CarGUI compares it with the rival's.
	/// </summary>
	public int myWayPoint;
	public float dist = 5;
	private Transform[] waypoints;
	private int currentWaypoint;

	public virtual void Start ()
	{
		// Every child of the container, less the container itself, as CarResetAndWrongWay takes them.
		Transform[] points = GameObject.Find("WayPoint Container").GetComponentsInChildren<Transform>();
		waypoints = new Transform[points.Length - 1];
		System.Array.Copy(points, 1, waypoints, 0, waypoints.Length);
	}

	public virtual void Update ()
	{
		float speed = rigidbody.velocity.magnitude;
		myGear = 1;
		while (myGear < GearSpeeds.Length && speed > GearSpeeds[myGear - 1])
			myGear++;

		FrontLeftWheel.steerAngle = MaxSteerAngle * Input.GetAxis("Horizontal");
		FrontRightWheel.steerAngle = FrontLeftWheel.steerAngle;
		BackLeftWheel.motorTorque = EngineTorque * Input.GetAxis("Vertical");
		BackRightWheel.motorTorque = BackLeftWheel.motorTorque;

		// Only horizontal distance counts toward reaching a waypoint.
		Vector3 next = waypoints[currentWaypoint].position;
		if (transform.InverseTransformPoint(new Vector3(next.x, transform.position.y, next.z)).magnitude < dist)
		{
			currentWaypoint = (currentWaypoint + 1) % waypoints.Length;
			myWayPoint++;
		}
	}

	/// <summary>
	/// Sent by FinishGame: the car coasts to a stop and no longer reads input.
	/// </summary>
	public virtual void DisableControls ()
	{
		BackLeftWheel.motorTorque = 0;
		BackRightWheel.motorTorque = 0;
		BackLeftWheel.brakeTorque = BrakeTorque;
		BackRightWheel.brakeTorque = BrakeTorque;
		enabled = false;
	}
}
