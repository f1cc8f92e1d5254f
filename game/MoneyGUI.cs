/*
 * Draws rank and money counters on a GUI scaled from the native_width by native_height layout,
 * each as an icon and label over a holder texture. Rank and Money are static and loaded from
 * PlayerPrefs in Start, so other code can change them and the next OnGUI shows the new values.
 */
using UnityEngine;

public class MoneyGUI : MonoBehaviour {
	
	public float native_width = 1280;
	public float native_height = 800;
	
	public Texture2D Holder;
	
	public	GUISkin mySkin;
	
	public Rect MoneyTexR = new Rect(0,0,0,0);
	
	public Rect RankTexR = new Rect(0,0,0,0);
	public Texture2D RankIcon;
	public Rect RankIconR = new Rect(0,0,0,0);
	public static int Rank;
	public Rect RankLabelR = new Rect(0,0,0,0);
	
	public static int Money;
	public Rect MoneyLabelR = new Rect(0,0,0,0);
	public Texture2D MoneyIcon;
	public Rect MoneyIconR = new Rect(0,0,0,0);

	
	void Start () {
		// GetInt returns 0 for a key never saved, so both show 0 at first.
		Rank = PlayerPrefs.GetInt("Rank");
		Money = PlayerPrefs.GetInt("Money");
	}
	
	
	void Update () {
		
	}
	
	void OnGUI () 
	{
		
		float rx = Screen.width / native_width;
    	float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
		
		GUI.DrawTexture(MoneyTexR, Holder, ScaleMode.ScaleToFit, true, 0);
		GUI.DrawTexture(RankTexR, Holder, ScaleMode.ScaleToFit, true, 0);
		
		GUI.DrawTexture(RankIconR, RankIcon, ScaleMode.ScaleToFit, true, 0);
		GUI.Label (RankLabelR, Rank.ToString(), mySkin.customStyles[2]);
		
		GUI.DrawTexture(MoneyIconR, MoneyIcon, ScaleMode.ScaleToFit, true, 0);
		GUI.Label (MoneyLabelR, Money.ToString(), mySkin.customStyles[2]);
	}
	
}
