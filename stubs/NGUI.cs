// Stand-in for the NGUI widgets the scripts use: a label's text, a button's enabled state and a
// toggle's check. NGUI's own event system calls OnClick on the tapped object; a host does that
// with SendMessage("OnClick"). No drawing.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UIToggle : MonoBehaviour
{
	public bool isChecked;
}
