/*
 * Holds race setup in static fields that outlive scene loads. The menu writes them when a race is
 * chosen, and race scripts such as FinishGame read them for the mode, opponent, prize and boss
 * flag.
 */
using UnityEngine;

[System.Serializable]
public class GameManager : MonoBehaviour {

	[System.NonSerialized]
	public static string GameType;
	[System.NonSerialized]
	public static string EnemyName;
	[System.NonSerialized]
	public static bool isBoss;
	[System.NonSerialized]
	public static int MissionPrize;
	[System.NonSerialized]
	public static string CarName ;
	[System.NonSerialized]
	public static bool isTimeTrial;
	

	public virtual void Start () {
	}

	public virtual void Update () {
	}
}
