/*
 * Draws six car buttons scaled from a 1280x800 layout; each stores its car's index in
 * CarActivator.PlayerIndex and loads the scene named Level, while Escape quits.
 */
using UnityEngine;

[System.Serializable]
public class DemoGUI : MonoBehaviour {

public float native_width = 1280;
public float native_height = 800;
    
public Rect r1 = new Rect(0,0,0,0);
public Rect r2 = new Rect(0,0,0,0);
public Rect r3 = new Rect(0,0,0,0);
public Rect r4 = new Rect(0,0,0,0);
public Rect r5 = new Rect(0,0,0,0);
public Rect r6 = new Rect(0,0,0,0);

public virtual void Start () {
	
}

public virtual void Update () {

// GetKeyUp fires once when the key is released; on Android the back button is reported as Escape.
if(Input.GetKeyUp(KeyCode.Escape))
Application.Quit();
}

public virtual void OnGUI () {
	 float sx =  Screen.width / native_width;
     float sy =  Screen.height / native_height;
     GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(sx, sy, 1));
	
if(GUI.Button(r1, "Apollo"))
{
	// PlayerIndex is static, so the choice survives the scene load; indices run 0 to 5 in button
	// order.
	CarActivator.PlayerIndex = 0;
	Application.LoadLevel("Level");
}			

if(GUI.Button(r2, "C6 - GTR"))
{
	CarActivator.PlayerIndex = 1;
	Application.LoadLevel("Level");
}

if(GUI.Button(r3, "BMW G6"))
{
	CarActivator.PlayerIndex = 2;
	Application.LoadLevel("Level");
}

if(GUI.Button(r4, "Camaro"))
{
	CarActivator.PlayerIndex = 3;
	Application.LoadLevel("Level");
}

if(GUI.Button(r5, "McLaren"))
{
	CarActivator.PlayerIndex = 4;
	Application.LoadLevel("Level");
}

if(GUI.Button(r6, "Lamborghini"))
{
	CarActivator.PlayerIndex = 5;
	Application.LoadLevel("Level");
}



}



}
