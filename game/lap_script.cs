using UnityEngine;
using System.Collections.Generic;

//the demo race's finish line: places the cars in the order they cross it.
public class lap_script : MonoBehaviour {

public bool hasfinished;
public int positionfinished;
//cars that have crossed, in order; a car crossing again keeps its place.
private List<Transform> finished = new List<Transform>();

public virtual void OnTriggerEnter (Collider other) {
	Transform car = other.transform.root;
	if(finished.Contains(car))
		return;
	finished.Add(car);
//the player's place is the number of cars finished so far, itself included.
	if(car.tag == "Player"){
		positionfinished = finished.Count;
		hasfinished = true;
	}
}
}
