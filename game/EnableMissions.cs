/*
 * Controls one mission button: it is enabled only for the mission stored in the Mission preference
 * or an earlier one, and clicking the current mission hides the mission list and activates its
 * enemy and ladders.
 */
using UnityEngine;

[System.Serializable]
public class EnableMissions : MonoBehaviour
{

    public GameObject MainEnemy;
    public GameObject[] Ladders;
    public GameObject[] OtherMissions;
    public bool isAvailable;
    public GameObject MissionHolder;
    public int MyMissionIndex;
    
    public void Awake()
    {
        // Awake and OnEnable repeat the current-mission check; only OnEnable first disables the
        // button and also enables earlier missions.
        int CurrentMission = PlayerPrefs.GetInt("Mission");
        
        if (MyMissionIndex == CurrentMission)
        {
            isAvailable = true;
            GetComponent<UIButton>().isEnabled = true;
            GetComponent<MissionAnim>().StartMissionAnim();
        }
    }
    
    public void OnClick()
    {
        // isAvailable is set only for the current mission, so earlier, enabled missions do nothing
        // on click.
        if (isAvailable)
        {
            MissionHolder.SetActive(false);
            MainEnemy.SetActive(true);
            for (int i = 0; i < Ladders.Length; i++)
            {
                Ladders[i].SetActive(true);
            }
            
            for (int i = 0; i < OtherMissions.Length; i++)
            {
                OtherMissions[i].SetActive(false);
            }
        }
    }
    
    public void OnEnable()
    {
        GetComponent<UIButton>().isEnabled = false;
        
        int CurrentMission = PlayerPrefs.GetInt("Mission");
        
        if (MyMissionIndex == CurrentMission)
        {
            isAvailable = true;
            GetComponent<UIButton>().isEnabled = true;
            GetComponent<MissionAnim>().StartMissionAnim();
        }
        
        if (MyMissionIndex < CurrentMission)
        {
            GetComponent<UIButton>().isEnabled = true;
        }
    }
}
