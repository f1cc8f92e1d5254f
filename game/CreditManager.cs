/*
 * Shows the Money preference in MoneyLabel, rewriting the label every frame; UpdateCredits rereads
 * the preference so later saves appear.
 */
using UnityEngine;

[System.Serializable]
public class CreditManager : MonoBehaviour {

public int TotalCredit;
public UILabel MoneyLabel;

public virtual void Start () {
	TotalCredit = PlayerPrefs.GetInt("Money");

}

public virtual void Update () {
	MoneyLabel.text = TotalCredit.ToString();
}

public virtual void UpdateCredits () {
	TotalCredit = PlayerPrefs.GetInt("Money");
	MoneyLabel.text = TotalCredit.ToString();
}



}
