/*
 * On click, finds the active spec object, messages it to change to this colour index, and checks
 * the toggle.
 */
using UnityEngine;

[System.Serializable]
public class SelectColor : MonoBehaviour
{
	public int myColorIndex = 0;
	public GameObject[] mySpecs;
	public GameObject ActiveCar;
	public UIToggle myToggle;
    public virtual void Start ()
	{
	}
    public virtual void OnClick ()
	{
		for (int i = 0; i < mySpecs.Length; i++) {
			// If several specs are active, the last wins; if none is, the previous ActiveCar is
			// used.
			if (mySpecs[i].active) {
				ActiveCar = mySpecs[i];
			}
		}
		ActiveCar.SendMessage("ChangeColor", myColorIndex);
		myToggle.isChecked = true;
	}
}
