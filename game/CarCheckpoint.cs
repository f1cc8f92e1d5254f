using UnityEngine;

[System.Serializable]
public class CarCheckpoint : MonoBehaviour {

	/// <summary>
	/// Line crossings of the player's car; CarGUI ends the race when it reaches 2.
	/// </summary>
	public static int currentLap;

	public virtual void Start () {
		currentLap = 0;
	}

	/// <summary>
	/// The start/finish line: the first crossing starts the player's race clock.
	/// </summary>
	public virtual void OnTriggerEnter (Collider other) {
		Transform car = other.transform.root;
		if (car.tag != "Player")
			return;

		if (currentLap == 0)
			car.SendMessage("StartNow", SendMessageOptions.DontRequireReceiver);

		currentLap++;
	}
}
