/*
 * On awake, reads the saved car index, deactivates every car and spec object, then activates only
 * the pair at that index.
 */
using UnityEngine;

[System.Serializable]
public class SelectedEnabler : MonoBehaviour
{
	public GameObject[] CarInUse;
	public int CarToSelect = 0;
	public GameObject[] CarSpecs;
    public virtual void Awake ()
	{
		// GetInt returns 0 for a missing key, so the first car is chosen by default.
		CarToSelect = PlayerPrefs.GetInt("SelectedIndex");
		for (int i = 0; i < CarInUse.Length; i++) {
			CarInUse[i].SetActive(false);
		}
		for (int j = 0; j < CarSpecs.Length; j++) {
			CarSpecs[j].SetActive(false);
		}
		CarInUse[CarToSelect].SetActive(true);
		CarSpecs[CarToSelect].SetActive(true);
	}
}
