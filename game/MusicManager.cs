/*
 * Switches the attached audio source between 0.2 and full volume.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
	
	public void LowVol()
	{
		audio.volume = 0.2f;
	}
	
	public void HighVol()
	{
		audio.volume = 1;
	}
}
