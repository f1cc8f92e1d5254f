using UnityEngine;

[System.Serializable]
public class CarActivator : MonoBehaviour
{
	// Static, so the garage and menu choices survive the load of the race scene.
	public static int PlayerIndex;
	public static int EnemyIndex;
	public GameObject[] PlayerCars;
	public GameObject[] EnemyCars;

	/// <summary>
	/// Shows only the chosen player car and the chosen rival car; a scene with no rival cars, such
	/// as the demo race, shows the player's alone. The indices must fall inside their arrays.
	/// </summary>
	public virtual void Awake ()
	{
		for (int i = 0; i < PlayerCars.Length; i++) {
			PlayerCars[i].SetActive(false);
		}
		for (int j = 0; j < EnemyCars.Length; j++) {
			EnemyCars[j].SetActive(false);
		}
		PlayerCars[PlayerIndex].SetActive(true);
		if (EnemyCars.Length > 0)
			EnemyCars[EnemyIndex].SetActive(true);
	}
}
