/*
 * Writes a "Lvl" caption into this object's TextMesh on each enable. Enemies show the static
 * EnemyRank set by the menu; the player shows the saved Rank, which is 0 if absent.
 */
using UnityEngine;

[System.Serializable]
public class GetRank : MonoBehaviour {

	public int MyRank ;
	public bool isEnemy;
	[System.NonSerialized]
	public static int EnemyRank;

	public virtual void OnEnable (){
		
		if( isEnemy )
			gameObject.GetComponent<TextMesh>().text = "Lvl "+EnemyRank;
		else
		{
			MyRank = PlayerPrefs.GetInt("Rank");
			gameObject.GetComponent<TextMesh>().text = "Lvl "+MyRank;
		}
			
	}
	
	public virtual void Update () {
		
		
	}
	
}
