/*
 * At start, finds the object named Music Manager and sends it HighVol when isMenu is set,
 * otherwise LowVol.
 */
using UnityEngine;

[System.Serializable]
public class ChangeVol : MonoBehaviour
{

    public bool isMenu;
    public GameObject MusicManager;

    public void Start()
    {
        MusicManager = GameObject.Find("Music Manager");

        if (!isMenu)
            MusicManager.SendMessage("LowVol");
        else
            MusicManager.SendMessage("HighVol");
    }
}
