/*
 * Shows one car's specs in the garage, with either a buy panel or colour and select controls,
 * depending on whether the car is unlocked. The lock state is kept in PlayerPrefs under CarName as
 * "Locked" or "Unlocked"; Start reads it into locked and show, and OnGUI uses show to pick the
 * panel. A purchase takes CarPrice from "Money", stores "Unlocked", refreshes the CreditManager
 * and clears show, so the same SelectR spot becomes the select button. Selecting saves the colour
 * index under CarName + "_Color", which OnEnable reads back, then hands the car to CarActivator
 * and GameManager and loads the Menu scene.
 */
using UnityEngine;

[System.Serializable]
public class CarLocked : MonoBehaviour {
	
	public string CarName = string.Empty;
	public int CarPrice;
	public int CarIndex;
	
	public bool locked;
	
	public Rect SpecsR = new Rect(-7.4f,495,470,270);
	public Texture2D Specs;
	
	public bool show;
	
	public Rect SelectR = new Rect(0,0,0,0);
	
	public GUIStyle SelectStyle;
	public GUIStyle BuyStyle;
	
	public Rect LockR = new Rect(0,0,0,0);
	public Texture2D Lock;
	
	public Rect PriceTagR = new Rect(0,0,0,0);
	public Texture2D PriceTag;
	
	/// <summary>
	/// Layout size that every rect is authored for; OnGUI divides the screen size by these to get
	/// the GUI scale.
	/// </summary>
	float native_width = 1280;
	float native_height = 800;
	
	public Rect PriceR = new Rect(0,0,0,0);
	public GUISkin mySkin;
	
	public long TotalCredits = 0;
	public GameObject creditManager;
	public Texture2D MoneyIcon;
	public Rect MoneyIconR = new Rect(0,0,0,0);
	
	public Texture2D CompanyLogo;
	public Rect LogoR = new Rect(0,0,0,0);
	
	public GUIStyle ColorButton;
	public Rect ColorR = new Rect(576,540,200,100);
	public Material Body;
	
	public GUIStyle BackStyle;
	public Rect BackR = new Rect(1061,625,200,100);
	
	public GUIStyle NextStyle;
	public GUIStyle PrevStyle;
	public Rect NextR = new Rect(0,0,0,0);
	public Rect PrevR = new Rect(0,0,0,0);
	
	public Color[] Colors;
	public int ColorIndex;
	
	public Texture2D[] ColorButtons;
	
	
	public virtual void Start () 
	{
		creditManager = GameObject.Find("CreditManager");
		TotalCredits = PlayerPrefs.GetInt("Money");
		
		// Corvette is forced unlocked every time, so it is always the starting car.
		if(CarName == "Corvette")
			PlayerPrefs.SetString(CarName,"Unlocked");
		
		// A key that was never written reads back as an empty string, so the first visit stores
		// "Locked". A stored value other than "Locked" or "Unlocked" leaves locked and show at
		// their inspector values.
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
	
	public virtual void Update () 
	{
	
	}
	
	public virtual void OnGUI() 
	{	
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
	
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity,  new Vector3 (rx, ry, 1));
		
		GUI.DrawTexture(LogoR,CompanyLogo,ScaleMode.ScaleToFit,true);
		
		GUI.DrawTexture(SpecsR,Specs,ScaleMode.ScaleToFit,true);
		
		if(show == true)
		{	
			GUI.DrawTexture(LockR,Lock,ScaleMode.ScaleToFit,true);
			
			GUI.DrawTexture(PriceTagR,PriceTag,ScaleMode.ScaleToFit,true);
			
			GUI.DrawTexture(MoneyIconR,MoneyIcon,ScaleMode.ScaleToFit,true);
			
			GUI.Label(PriceR,CarPrice.ToString(),mySkin.customStyles[2]);
			
			// The buy button shares SelectR with the select button drawn when show is false.
			if(GUI.Button(SelectR, "", BuyStyle))
			{	
				// Exactly CarPrice credits is enough to buy the car, as GetMoney tells the player.
				// Money is read again here, as a purchase in this scene changes it.
				TotalCredits = PlayerPrefs.GetInt("Money");
				if(TotalCredits >= CarPrice && locked)
				{
					Camera.main.SendMessage("Buy");
					
					PlayerPrefs.SetString(CarName,"Unlocked");
		
					// The long is cast back to int because PlayerPrefs only stores ints.
					int newTotal = (int)TotalCredits - CarPrice;
					
					PlayerPrefs.SetInt("Money",newTotal);
					locked = false;	
					
					// "1stCar" is written on the first purchase only and is never cleared here.
					if(!PlayerPrefs.HasKey("1stCar"))
						PlayerPrefs.SetString("1stCar","Done");	
						
					if(CarName == "McLaren" && !PlayerPrefs.HasKey("McLarenBought"))
						PlayerPrefs.SetString("McLarenBought","Done");
					
					creditManager.GetComponent<CreditManager>().UpdateCredits();

					// Clearing show here means the select and colour controls below are drawn in
					// this same OnGUI pass.
					show = false;
				}
				
				else
				{
					Camera.main.SendMessage("Click");
				}
			}
		}
		
		if(show == false)
		{
			// The colour button shows the swatch matching the current ColorIndex.
			ColorButton.normal.background = ColorButtons[ColorIndex];
			
			// This button only sends messages; the colour itself changes through the Next and Prev
			// buttons.
			if(GUI.Button(ColorR,"",ColorButton))
			{
				Camera.main.SendMessage("Click");
				Camera.main.SendMessage("HideBack");
			}
			
			if(GUI.Button(SelectR, "", SelectStyle))
			{	
				if(!locked)
				{
					Camera.main.SendMessage("Click");
					
					CarActivator.PlayerIndex = CarIndex;
					
					// Stored per car, so each car keeps its own colour for OnEnable.
					PlayerPrefs.SetInt(CarName + "_Color",ColorIndex);
					
					GameManager.CarName = CarName;
					
					
					PlayerPrefs.SetInt("HasCar",1);
					
					Application.LoadLevel("Menu");
				}
			}
			
			// The else means at most one of Next or Prev is handled in a pass.
			if(GUI.Button(NextR,"",NextStyle))
			{
				Camera.main.SendMessage("Click");
				
				// Cycles forward through Colors, wrapping from the last entry back to 0.
				if(ColorIndex < Colors.Length - 1)
					ColorIndex = ColorIndex + 1;
					
				else if(ColorIndex == Colors.Length - 1)
					ColorIndex = 0;
				
				Body.color = Colors[ColorIndex];
			}
			
			else if(GUI.Button(PrevR,"",PrevStyle))
			{
				Camera.main.SendMessage("Click");
				
				// Wraps backward; with four colours, index 0 goes to 3.
				if(ColorIndex > 0)
					ColorIndex = ColorIndex - 1;
					
				else if(ColorIndex == 0)
					ColorIndex = Colors.Length - 1;
				
				Body.color = Colors[ColorIndex];
			}
		}
	}
	
	public virtual void OnEnable () 
	{
		// Restores the colour saved when this car was last selected. The saved index must still
		// fall inside Colors.
		if(PlayerPrefs.HasKey(CarName + "_Color"))
		{
			ColorIndex = PlayerPrefs.GetInt(CarName + "_Color");
			Body.color = Colors[ColorIndex];
		}
	}
}
