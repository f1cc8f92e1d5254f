/*
 * On each enable, writes 0 to the SelectedIndex preference when it is missing, so the read that
 * follows always finds a key and sets Selected.
 */
using UnityEngine;

[System.Serializable]
public class CenterMe : MonoBehaviour
{
    public GameObject[] Cars;
    public int Selected;

    public void Start()
    {
        
    }

    public void OnEnable()
    {
        if (!PlayerPrefs.HasKey("SelectedIndex"))
            PlayerPrefs.SetInt("SelectedIndex", 0);
        if (PlayerPrefs.HasKey("SelectedIndex"))
            Selected = PlayerPrefs.GetInt("SelectedIndex");


    }

}
