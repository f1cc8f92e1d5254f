/*
 * Polls myLabel each frame and, the first time it reads Finished, starts FinishGame.FinishIt on
 * FollowCam. The Finished flag prevents a second start.
 */
using UnityEngine;

[System.Serializable]
public class LapFinished : MonoBehaviour {
	
	public GameObject FollowCam;
	public UILabel myLabel;
	public bool Finished;

	public virtual void Start () {
		
	}
	
	public virtual void Update () {
		
		if( myLabel.text == "Finished" && Finished == false )
		{
			StartCoroutine(FollowCam.GetComponent<FinishGame>().FinishIt());
			Finished = true;
		}
	}
}
