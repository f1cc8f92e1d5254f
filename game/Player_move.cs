using UnityEngine;

//ai movement script
public class Player_move : MonoBehaviour {
//empty floats used for comparison case in heading checks, so that ai doesn't drive off edge
public float z_to_change_one;	
public float x_to_change_two;
public float z_to_change_three;
public float x_to_change_four;
//empty ints used for speed and heading
public int speed = 2;
/// <summary>
/// Must be 1 to 4; any other value matches no check, so the car never turns.
/// </summary>
public int headingto = 1;

/// <summary>
/// Speed is units per second. The four checks run in order within one frame, so a car can pass
/// several headings at once; thresholds must enclose the starting position.
/// </summary>
public virtual void Update () {
//moves the ai cars forward along their facing direction
transform.Translate(Vector3.forward*Time.deltaTime*speed);
//if on heading 1, and x position not at or beyond z_to_change_one, change the heading
	if(headingto == 1) if(!(transform.position.x >= z_to_change_one)){	
	//change heading
	headingto = 2;
	//change cars facing direction
	transform.rotation = Quaternion.Euler(0,0,0);
	}
//if on heading 2, and z position not at or below x_to_change_two, change the heading
	if(headingto == 2) if(!(transform.position.z <= x_to_change_two)){
	//change heading
	headingto = 3;
	//change cars facing direction
	transform.rotation = Quaternion.Euler(0,90,0);
	}
//if on heading 3, and x position not at or below z_to_change_three, change the heading
	if(headingto == 3) if(!(transform.position.x <= z_to_change_three)){
	//change heading
	headingto = 4;
	//change cars facing direction
	transform.rotation = Quaternion.Euler(0,180,0);
	}
//if on heading 4, and z position not at or beyond x_to_change_four, change the heading
	if(headingto == 4) if(!(transform.position.z >= x_to_change_four)){
	//change heading
	headingto = 1;
	//change cars facing direction
	transform.rotation = Quaternion.Euler(0,270,0);
	}
}
}
