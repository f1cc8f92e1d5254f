/*
 * While loading is true, spins loadingTexture at the screen centre, with Update advancing the
 * angle by rotSpeed degrees per second and OnGUI applying it.
 */
using UnityEngine;

public class LoadingSpinner : MonoBehaviour {

    public bool loading;
    public Texture loadingTexture;
    public float size= 70;
    float rotAngle;
    public float rotSpeed= 300;

    void Update () {
	if (loading)
        rotAngle += rotSpeed * Time.deltaTime;
    }

    void OnGUI () {
        if (loading) {
            Vector2 screenPos = new Vector2 (Screen.width / 2, Screen.height / 2);
            // The modulo keeps the angle within one turn, and the rect is centred on the same
            // pivot, so the texture turns in place.
            GUIUtility.RotateAroundPivot(rotAngle % 360, screenPos);
           
            GUI.DrawTexture(new Rect((Screen.width - size) / 2, (Screen.height - size) / 2, size, size), loadingTexture); 
        }
	}
}
