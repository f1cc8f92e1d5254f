/*
 * Shows a mission caption on a GUI scaled from the native_width by native_height layout. The
 * caption appears once the MissionLeft clip has had time to play and hides when MissionRight
 * plays. CheckAnim starts on Start and on each enable, and OnEnable clears show first.
 */
using UnityEngine;
using System.Collections;

public class MissionGUI : MonoBehaviour {
	
	public float native_width = 1280;
	public float native_height = 800;
	public	GUISkin mySkin;

	public string textToDisplay= "Record your enterance in" + "\n " + "racers world by beating" + "\n" + "Tonya Steele";
	
	private string typeWriterText;
	
	public Rect LabelR = new Rect(0,0,0,0);
	
	
	public AudioClip typeAudio;
	
	public bool show;
	
	private bool showText;
	

	public string BossName;

	public float yieldMin= 0.05f;
	public float yieldMax= 0.25f;
	
	void Start() {
		StartCoroutine(CheckAnim());
	}
	
	
    void OnGUI () 
	{
		// Screen size over layout size gives the scale, e.g. a 1920x1200 screen gives rx = ry =
		// 1.5.
		float rx = Screen.width / native_width;
    	float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
		
        if(show)
		GUI.Label (LabelR, textToDisplay, mySkin.customStyles[3]);

		if(animation.IsPlaying("MissionRight"))
		show=false;

	}
	
	public IEnumerator DisplayText(string text) 
	{
    		showText= true;
			int i=0;
			char[] textA= text.ToCharArray();
    		// A character is appended, with a click and a random pause between yieldMin and
    		// yieldMax, only while show is true; otherwise the loop passes it without waiting.
    		for (i = 0; i < textA.Length; i ++) {
        		if(show)
				{
				typeWriterText += textA[i];
				audio.PlayOneShot(typeAudio, 0.3F);
    			yield return new WaitForSeconds(Random.Range(yieldMin, yieldMax));
    			}
   		}
	}
	
	
	public IEnumerator CheckAnim() 
	{
    		yield return new WaitForSeconds(this.animation["MissionLeft"].length);
    		show= true;

	}

	void OnEnable()
	{
		show= false;
		StartCoroutine(CheckAnim());
	}
	
	
}
