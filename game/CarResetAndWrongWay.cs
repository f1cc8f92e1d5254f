/*
 * Follows the car along the children of WayPoint Container, shows WrongWayHUD when the car faces
 * away from the last waypoint reached, and on ResetCar moves the car onto that waypoint.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CarResetAndWrongWay : MonoBehaviour {

public GameObject waypointContainer;
private Transform[] waypoints;
private int currentWaypoint;
public Transform wayPoint;
public int myWayPoint;
public float dist = 5;
public int angle;
public GameObject WrongWayHUD;

private bool reset = true;
public int mag;

public int MaxAngle = 90;

public virtual void Start () {
	waypointContainer = GameObject.Find("WayPoint Container");
	GetWaypoints();
	
	
}

public virtual void Update () {
	NavigateTowardsWaypoint();
	// Angle between the car's and the waypoint's forward axes; e.g. 120 degrees against MaxAngle
	// 90 shows the HUD.
	angle = (int)Vector3.Angle(wayPoint.transform.forward, transform.forward);
	if(angle > MaxAngle)
	WrongWayHUD.SetActive(true);
	else
	WrongWayHUD.SetActive(false);

}

public virtual void GetWaypoints () {
	var _points = waypointContainer.GetComponentsInChildren<Transform>();
	waypoints = waypointContainer.GetComponentsInChildren<Transform>();
	var index = 0;
	
  	foreach (Transform point in _points)
   	{
       	if (point != waypointContainer.transform)
       	{
       	waypoints[index] = point;
       		index += 1;
       	}
        	
   	}
	
}

public virtual void NavigateTowardsWaypoint () {
	// The target is flattened to the car's height, so only horizontal distance is compared with
	// dist.
	var relWaypointPosition = transform.InverseTransformPoint(new Vector3(waypoints[currentWaypoint].position.x,transform.position.y,waypoints[currentWaypoint].position.z));

	// wayPoint is the waypoint before the target, the last one passed; when the target is 0 it is
	// the target itself.
	if(currentWaypoint > 0)
	wayPoint = waypoints[currentWaypoint - 1];
	else
	wayPoint = waypoints[currentWaypoint];
	
	myWayPoint = currentWaypoint;
	
	
	mag = (int)relWaypointPosition.magnitude;
	
	if(relWaypointPosition.magnitude < dist)
	{
	 	//Move towards next waypoint
	 	currentWaypoint++;
	 	myWayPoint++;
	 	
	 	
	 	if(currentWaypoint >= waypoints.Length)
	 	{
	 		currentWaypoint = 0;
	 	}
	
	}
	
}

public virtual void ResetCar () {
	
	// reset blocks repeat resets until the Reset coroutine clears it four seconds later.
	if(reset)
	{
	transform.position = wayPoint.position;
	transform.rotation = wayPoint.rotation;
	
	reset = false;
	StartCoroutine(Reset());
	
	}
	
}

public virtual System.Collections.IEnumerator Reset () {
	yield return new WaitForSeconds(4);
	reset = true;
}



}
