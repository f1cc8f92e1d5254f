/*
 * Until a PlayerName is saved, hides the bottom bar, exit button and specs. Once a name exists, it
 * shows them and destroys its own object.
 */
using UnityEngine;

[System.Serializable]
public class GetName : MonoBehaviour {
	public GameObject BottomBar;
	public GameObject ExitButton;
	public GameObject SPecs;
	
	public virtual void Awake () {
		
			if( !PlayerPrefs.HasKey("PlayerName") )
			{
				BottomBar.SetActive(false);
				ExitButton.SetActive(false);
				SPecs.SetActive(false);
			}
			else
			{
				BottomBar.SetActive(true);
				ExitButton.SetActive(true);
				SPecs.SetActive(true);
				Destroy(gameObject);
			}
		
	}
}
