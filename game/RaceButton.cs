using UnityEngine;

[System.Serializable]
public class RaceButton : MonoBehaviour {
	public string RaceType;
	public string EnemyName;
	public int MissionReward;
	public int EnemyCarIndex;
	public int EnemyRank;
	public bool isBoss;

	/// <summary>
	/// Hands the mission copied here by LoadMissionData on to the race scene, then loads it.
	/// </summary>
	public virtual void OnClick () {
		GameManager.GameType = RaceType;
		GameManager.EnemyName = EnemyName;
		GameManager.MissionPrize = MissionReward;
		GameManager.isBoss = isBoss;
		CarActivator.EnemyIndex = EnemyCarIndex;
		GetRank.EnemyRank = EnemyRank;
		Application.LoadLevel("Loading");
	}
}
