/*
 * Keeps one car's locked or unlocked state in PlayerPrefs under its CarName key and handles buying
 * and recoloring it. Awake reads that state, creating a "Locked" entry when none exists; SpeedBolt
 * is always written as unlocked. OnEnable opens BuyMenu for a locked car, or selects an unlocked
 * one and applies its saved color. BuyOrSelect deducts the price from "Money", unlocks the car and
 * selects it. ChangeColor saves the chosen color index per car.
 */
using UnityEngine;

[System.Serializable]
public class CarLockedNew : MonoBehaviour {
	
	public string CarName = "SpeedBolt";
	public int CarPrice;
	
	public bool locked;
	public bool show;
	
	public long TotalCredits = 0;
	public GameObject creditManager;
	public GameObject BuyMenu;
	
	public int myCarIndex;
	
	public UIToggle myToggle;
	
	public Material Body;
	
	public Color[] Colors;
	public int ColorIndex;
	
	
	public virtual void Awake () 
	{
		creditManager = GameObject.Find("CreditManager");
		TotalCredits = PlayerPrefs.GetInt("Money");
		
		if(CarName == "SpeedBolt")
			PlayerPrefs.SetString(CarName,"Unlocked");
		
		// PlayerPrefs.GetString returns an empty string for a missing key, so this branch runs the
		// first time a car is seen.
		if(string.IsNullOrEmpty(PlayerPrefs.GetString(CarName)))
		{
			PlayerPrefs.SetString(CarName,"Locked");
			locked = true;
			show = true;
		}
		
		else if(PlayerPrefs.GetString(CarName) == "Locked")
		{
			locked = true;
			show = true;
		}
		
		else if(PlayerPrefs.GetString(CarName) == "Unlocked")
		{
			locked = false;
			show = false;
		}
	}
	
	public virtual void BuyOrSelect()
	{	
		// As in CarLocked, the car can be bought with at least the price in credits.
		TotalCredits = PlayerPrefs.GetInt("Money");
		if(TotalCredits >= CarPrice && locked)
		{
			PlayerPrefs.SetString(CarName,"Unlocked");

			// Example: 1000 credits and a price of 750 store 250.
			int newTotal = (int)TotalCredits - CarPrice;
			
			PlayerPrefs.SetInt("Money",newTotal);
			locked = false;	
			
			if(!PlayerPrefs.HasKey("1stCar"))
				PlayerPrefs.SetString("1stCar","Done");	
				
			if(CarName == "Cobra" && !PlayerPrefs.HasKey("CobraBought"))
				PlayerPrefs.SetString("CobraBought","Done");
			
			creditManager.GetComponent<CreditManager>().UpdateCredits();
			show = false;
			
			// Setting normalizedTime to 1 and speed to -1 plays the BuyMenu animation backwards
			// from its end.
			BuyMenu.animation["BuyMenu"].normalizedTime = 1.0f;
			BuyMenu.animation["BuyMenu"].speed = -1;
			BuyMenu.animation.Play("BuyMenu");
			
			PlayerPrefs.SetInt("SelectedIndex",myCarIndex);
			CarActivator.PlayerIndex = myCarIndex;
			GameManager.CarName = CarName;
			
			myToggle.isChecked = true;
		}
	}
	
	public virtual void ChangeColor(int myIndex)
	{
		Body.SetColor("_DiffuseColor",Colors[myIndex]);
		
		PlayerPrefs.SetInt(CarName + "_Color",myIndex);
	}
	
	public virtual void OnEnable () 
	{
		if(locked)
		{
			BuyMenu.SetActive(true);
		}
		
		else
		{
			PlayerPrefs.SetInt("SelectedIndex",myCarIndex);
			CarActivator.PlayerIndex = myCarIndex;
			GameManager.CarName = CarName;
			
			myToggle.isChecked = true;
			
			if(PlayerPrefs.HasKey(CarName + "_Color"))
			{
				ColorIndex = PlayerPrefs.GetInt(CarName + "_Color");
				// The saved index must lie within Colors, or the array access fails.
				Body.SetColor("_DiffuseColor",Colors[ColorIndex]);
			}
		}
	}

}
