/*
 * Plays the Anim clip at Speed when StartMissionAnim runs.
 */
using UnityEngine;

public class MissionAnim : MonoBehaviour {

	public string Anim;
	public float Speed;
	
	public void StartMissionAnim () {
	
		animation[Anim].speed = Speed;
		animation.Play(Anim);
	}
	
}
