// Stand-in for the AdMob banner and interstitial objects: the scripts send them ShowBanner and
// HideBanner. Nothing is shown; the component keeps whether it is showing.
using UnityEngine;

public class AdBanner : MonoBehaviour
{
	public bool showing;

	public void ShowBanner() { showing = true; }

	public void HideBanner() { showing = false; }
}
