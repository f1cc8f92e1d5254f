/*
 * Turns mouse or touch input into menu button events. A press raycasts from the main camera
 * against the mask layers and passes the hit transform to GUIManagerJS.ButtonDown. The matching
 * release passes that same stored transform to ButtonUp, so a release whose press hit nothing does
 * nothing.
 */
using UnityEngine;

[System.Serializable]
public class InputManagerJS : MonoBehaviour {
	public bool useTouch ;
	/// <summary>
	/// -1 sets every bit, so all layers are tested unless the inspector narrows it.
	/// </summary>
	public LayerMask mask = -1;
	private Ray ray;
	private RaycastHit hit;
	private Transform button;

	public virtual void Update () {
		
		if( useTouch )
			GetTouches();
		else
			GetClicks();
		
	}
	
	private void GetClicks (){
		
		if (Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			if (Physics.Raycast(ray,out hit,Mathf.Infinity,mask)){
				button = hit.transform;

				GUIManagerJS.Instance().ButtonDown(button);
			}
			else
				button = null;
		}
		
		else if (Input.GetMouseButtonUp(0))
		{
			if (button != null)
				GUIManagerJS.Instance().ButtonUp(button);
		}
		
	}
	
	private void GetTouches (){
		// All touches share the one button field, so a later finger's press replaces the transform
		// that the next release reports.
		foreach( Touch t in Input.touches){
			
			
			if( t.phase == TouchPhase.Began )
			{
				ray = Camera.main.ScreenPointToRay(t.position);
				if (Physics.Raycast(ray,out hit,Mathf.Infinity,mask)){
					button = hit.transform;

					GUIManagerJS.Instance().ButtonDown(button);
				}
				else
					button = null;
				
				
			}
			else if( t.phase == TouchPhase.Ended  ||
					t.phase == TouchPhase.Canceled)
			{
				if (button != null)
					GUIManagerJS.Instance().ButtonUp(button);
			}
		}
			
	}
	
	
}
