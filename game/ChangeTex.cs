/*
 * Swaps the renderer's main texture: OnMoga uses textures[1] and OffMoga textures[0], so the array
 * needs at least two entries.
 */
using UnityEngine;

[System.Serializable]
public class ChangeTex : MonoBehaviour {

public Texture[] textures;

public virtual void Start () {
	
}

public virtual void Update () {
	
}

public virtual void OnMoga () {
	renderer.material.mainTexture = textures[1];
}

public virtual void OffMoga () {
	renderer.material.mainTexture = textures[0];
}



}
