/*
 * Draws the garage's immediate-mode buttons. The arrows send fwd or Back to CarManager, and the
 * back button loads the Menu scene; each press first asks the main camera to play a click.
 * HideBack and ShowBack toggle the flag that hides all three buttons.
 */
using UnityEngine;

[System.Serializable]
public class GarageGUI : MonoBehaviour {
	private float native_width = 1280;
	private float native_height = 800;
	
	public Rect R_ArrowR = new Rect(0,0,0,0);
	public Rect L_ArrowR = new Rect(0,0,0,0);
	public GUIStyle L_Arrow;
	public GUIStyle R_Arrow;
	public GameObject CarManager;
	
	public Rect BackR = new Rect(0,0,0,0);
	public GUIStyle BackStyle;
	public bool hide;
	
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void OnGUI (){
		
		// Button rects are laid out for 1280×800 and the matrix scales them to the screen. On
		// 1920×1200, for example, both factors are 1.5.
		float rx = Screen.width/native_width;
		float ry = Screen.height/native_height;
		
		//Matrix for scaling GUI
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
		
		if (!hide)
		{
			if( GUI.Button(R_ArrowR,"",R_Arrow) )
			{
				Camera.main.SendMessage("Click");
				CarManager.SendMessage("fwd");
			}
			
			if( GUI.Button(L_ArrowR,"",L_Arrow) )
			{
				Camera.main.SendMessage("Click");
				CarManager.SendMessage("Back");
			}
			
			
			if( GUI.Button(BackR,"",BackStyle) )
			{
				Camera.main.SendMessage("Click");
				Application.LoadLevel("Menu");
			}
		}

	}
	
	public virtual void HideBack (){
		hide = true;
	}
	
	public virtual void ShowBack (){
		hide = false;
	}
}
