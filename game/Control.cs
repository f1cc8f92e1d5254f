using UnityEngine;

//controls the speeds of all the cars via the GUI Sliders in the corner of the game screen.
public class Control : MonoBehaviour {

public Player_move player;
public Player_move ai_one;
public Player_move ai_two;
public Player_move ai_three;
public Texture back_tex;

/// <summary>
/// Slider values are cast to int, so speeds are whole numbers 0 to 10; 3.7 becomes 3.
/// </summary>
public virtual void OnGUI () {
	//sets the x, y, width and height of each slider.
	player.speed = (int)GUI.HorizontalSlider(new Rect(25,25,300,30),player.speed,0,10);
	
	ai_one.speed = (int)GUI.HorizontalSlider(new Rect(25,65,300,30),ai_one.speed,0,10);
		
	ai_two.speed = (int)GUI.HorizontalSlider(new Rect(25,105,300,30),ai_two.speed,0,10);
	
	ai_three.speed = (int)GUI.HorizontalSlider(new Rect(25,145,300,30),ai_three.speed,0,10);
	
}

}
