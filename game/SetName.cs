/*
 * Validates the typed player name on click: a placeholder, empty or warning text shows the warning
 * instead, and otherwise the name is saved, the bottom bar, exit button and specs appear, and the
 * name menu hides.
 */
using UnityEngine;

[System.Serializable]
public class SetName : MonoBehaviour
{
	public UILabel InputField;
	public string warningText = "Enter a Name";
	public GameObject BottomBar;
	public GameObject ExitButton;
	public GameObject SPecs;
	public GameObject MainButton;
	public GameObject GoogleMenu;
	public GameObject NameMenu;
    public virtual void Start ()
	{
	}
    public virtual void OnClick ()
	{
		string name = InputField.text;
		// Matching warningText stops a second click from saving the warning itself as the name.
		if (name == "Tap here to type" || name == string.Empty || name == warningText) {
			InputField.text = warningText;
		} else { 
			PlayerPrefs.SetString("PlayerName", InputField.text); //Player Name is Saved Here
			BottomBar.SetActive(true);
			ExitButton.SetActive(true);
			SPecs.SetActive(true);
			NameMenu.gameObject.SetActive(false);
		}
	}
}
