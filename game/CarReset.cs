/*
 * Disables this UIButton for four seconds, once at start and again after each click; a click first
 * sends ResetCar to the object tagged Player.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CarReset : MonoBehaviour {

private GameObject PlayerCar;
private UIButton myButton;
public virtual void Start () {
	myButton = GetComponent<UIButton>();   
	PlayerCar = GameObject.FindWithTag("Player");
	StartCoroutine(this.ResetButton());
}

public virtual void OnClick () {
	PlayerCar.SendMessage("ResetCar");
	StartCoroutine(this.ResetButton());
}

public virtual System.Collections.IEnumerator ResetButton () {
	myButton.isEnabled = false;
	yield return new WaitForSeconds(4);
	myButton.isEnabled = true;
}



}
