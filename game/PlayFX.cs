using UnityEngine;

public class PlayFX : MonoBehaviour {

	public AudioClip click;
	public AudioClip buy;
	public AudioClip crash;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Click()
	{
		audio.PlayOneShot(click);
	}
	
	public void Buy()
	{
		audio.PlayOneShot(buy);
	}
	
	public void Crash()
	{
		// Crash plays at 30% volume; click and buy at full.
		audio.PlayOneShot(crash, 0.3F);
	}
	
}
