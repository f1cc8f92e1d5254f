/*
 * In Start, maps the static Quality string High, Medium or Low to Good, Fast or Fastest; other
 * values change nothing.
 */
using UnityEngine;

public class QualityManager : MonoBehaviour {
	
	public static string Quality;
	
	void Start () {
		
		if(Quality == "High")
			QualitySettings.currentLevel = QualityLevel.Good;
		
		if(Quality == "Medium")
			QualitySettings.currentLevel = QualityLevel.Fast;
		
		if(Quality == "Low")
			QualitySettings.currentLevel = QualityLevel.Fastest;
		
	}
	
	
	void Update () {
		
		}
	
}
