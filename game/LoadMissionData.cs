/*
 * Holds one mission's settings from the inspector. On click, it opens MissionHolder, fills the
 * text and reward labels, and copies race type, enemy, reward, car index, rank and boss flag onto
 * the RaceButton component. The race button therefore carries whichever mission was clicked last.
 */
using UnityEngine;

[System.Serializable]
public class LoadMissionData : MonoBehaviour {
	public GameObject MissionHolder;
	public GameObject RaceButton;

	public string MyMissionText;
	public UILabel MissionText;
	public UILabel RewardsLabel;

	public string RaceType;

	public string EnemyName;
	public int MissionReward;
	public int EnemyCarIndex;
	public int EnemyRank;
	
	public bool isBoss;
	
	public virtual void Start () {
	}
	
	public virtual void OnClick(){
		MissionHolder.SetActive(true);
		MissionText.text = MyMissionText;
		RewardsLabel.text = MissionReward.ToString();
		
		// The RaceButton object must carry a RaceButton component, and each assignment looks it up
		// again.
		RaceButton.GetComponent<RaceButton>().RaceType = this.RaceType;
		RaceButton.GetComponent<RaceButton>().EnemyName = this.EnemyName;
		RaceButton.GetComponent<RaceButton>().MissionReward = this.MissionReward;
		RaceButton.GetComponent<RaceButton>().EnemyCarIndex = this.EnemyCarIndex;
		RaceButton.GetComponent<RaceButton>().EnemyRank = this.EnemyRank;
		RaceButton.GetComponent<RaceButton>().isBoss = this.isBoss;
	}
}
