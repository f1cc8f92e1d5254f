/*
 * On click, plays OtherAnim on OtherObj, activates NextObj and plays NextAnim on NextAnimObj,
 * hides the exit button, shows the back button and sends isPaint to its myCondition handler.
 */
using UnityEngine;

public class OnClickCars : MonoBehaviour {

	public GameObject OtherObj;
	
	public string OtherAnim;
	
	public GameObject NextObj;
	public GameObject NextAnimObj;
	public string NextAnim;
	
	public GameObject ExitButton;
	
	public GameObject BackButton;
	
	public bool isPaint;
	
	void Start () {
	
	}
	
	void OnClick () 
	{
	 	OtherObj.animation.Play(OtherAnim);
	 	
	 	NextObj.SetActive(true);
	 	
	 	NextAnimObj.animation.Play(NextAnim);
	 	
	 	ExitButton.animation.Play("Hide");
	 	
	 	BackButton.animation.Play("Show");
	 	
	 	BackButton.SendMessage("myCondition", isPaint);
		
	}
	
}
