using UnityEngine;
using System.Collections;

public class End_script : MonoBehaviour {

public lap_script thisobject;
private bool hasfinished;
public bool guienabled = false;
private bool hascountdownstarted = false;
public int countdown = 5;
public int x;
public int y;
public int width;
public int height;
public int posisheigher = 20;
public Color textcolour;
public Font textfont;
public int fontsize = 10;
//specifies the order in which the GUI is executed. A lower depth gives a higher priority.
public int guiDepth;

public virtual void Start () {
}

public virtual void Update () {
//firstly, check for a lap object, with a public bool true	
	hasfinished = thisobject.hasfinished;
	// The flag keeps a new countdown coroutine from starting on every later frame while the race
	// stays finished.
	if(hasfinished){
//set the GUI to be enabled
	guienabled = true;
		
//firstly, check if counting down - if not then start  it	
		if (!hascountdownstarted){
//set the countdown to being true - i.e. having been started		
			hascountdownstarted=true;
//then start the count down - with the CountDown function, nested below
			StartCoroutine(CountDown());
		}
	}

	// Checked every frame, even before the race ends; a countdown of 0 set in the editor reloads
	// at once.
	if(countdown==0){
//if count down at 0, then re-load the level.		
		Application.LoadLevel(Application.loadedLevel);
	}

}

public virtual void OnGUI () {
//sets the font colour/type/size according to editor properties.	
	GUI.color = textcolour;
	GUI.skin.font = textfont;
	GUI.skin.label.fontSize = fontsize;

//checks whether GUI is enabled.
	if(guienabled){	
//sets the GUI's depth i.e. priority
		GUI.depth = guiDepth;
//sets the message to display depending on position finished.
		if(thisobject.positionfinished==1){
			// Result line sits posisheigher pixels above the countdown label; places other than 1
			// to 4 show no result.
			GUI.Label(new Rect(x,y-posisheigher,width,height), "Well done! 1st place!");
		}
		if(thisobject.positionfinished==2){
			GUI.Label(new Rect(x,y-posisheigher,width,height), "Close, but not quite");
		}
		if(thisobject.positionfinished==3){
			GUI.Label(new Rect(x,y-posisheigher,width,height), "3rd place, at least it isn't last!");
		}
		if(thisobject.positionfinished==4){
			GUI.Label(new Rect(x,y-posisheigher,width,height), "Oh dear...you came last");
		}
//then displays countdown message with the changing value of the countdown variable.
		GUI.Label(new Rect(x,y,width,height), countdown + " seconds until reload");
	}

}

//counts the countdown down by one each second until it reaches 0. Nested coroutines are used.
public virtual IEnumerator CountDown()
{
	//wait for decrease in countdown until 0 where it stops the coroutine
	if(countdown>0){
		yield return new WaitForSeconds(1);
		countdown--;
		// Each step starts the next, so 5 gives five one-second steps and a reload about 5 seconds
		// after finishing.
		AvoidCycleError();
	}
}

public virtual void AvoidCycleError()
{
	StartCoroutine(CountDown());
}
}
