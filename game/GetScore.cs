/*
 * Shows the saved MyScore value, or 0 if it is absent, in myLabel once at start.
 */
using UnityEngine;

[System.Serializable]
public class GetScore : MonoBehaviour {
	public UILabel myLabel;

	public virtual void Start () {
		myLabel.text = PlayerPrefs.GetInt("MyScore").ToString();
	}
	public virtual void Update () {
	}
}
