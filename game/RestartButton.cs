/*
 * Draws a Restart button in rectangle; clicking it reloads the current level.
 */
using UnityEngine;

public class RestartButton : MonoBehaviour {
	
public Rect rectangle;	

public virtual void Start () {
}

public virtual void Update () {

}

public virtual void OnGUI () {
	if(GUI.Button(rectangle,"Restart"))
{
	Application.LoadLevel(Application.loadedLevel);
}	
}

}
