using UnityEngine;

[System.Serializable]
public class RaceTimer : MonoBehaviour {

	private UILabel myLabel;
	private float starttime;
	private bool running = true;

	public virtual void Start () {
		myLabel = GetComponent<UILabel>();
		starttime = Time.time;
	}

	/// <summary>
	/// Shows the time since the race started as CarGUI does: minutes, seconds and tenths.
	/// </summary>
	public virtual void Update () {
		if (!running)
			return;

		float timecount = Time.time - starttime;
		int min = (int)(Mathf.Floor(timecount / 60));
		int sec = (int)(timecount % 60);
		int tenths = (int)(timecount * 10 % 10);
		myLabel.text = string.Format("{0:00}:{1:00}:{2:00}", min, sec, tenths);
	}

	public virtual void StopTimer () {
		running = false;
	}
}
