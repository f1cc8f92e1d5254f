/*
 * Draws a radius-one sphere gizmo in the editor at this object and each of its descendant
 * transforms.
 */
using UnityEngine;

[System.Serializable]
public class DrawWaypointGizmos_Script : MonoBehaviour
{
    public virtual void OnDrawGizmos ()
	{
		Component[] waypoints = gameObject.GetComponentsInChildren(typeof(Transform));
		foreach (Transform wp in waypoints) {
			Gizmos.DrawSphere(wp.position, 1);
		}
	}
}
