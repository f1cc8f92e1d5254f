/*
 * On each enable, shows the texture at the shared static EnemyIndex, which must be within
 * Textures.
 */
using UnityEngine;

[System.Serializable]
public class EnemyPicLoader : MonoBehaviour
{
    public Texture[] Textures;
    public static int EnemyIndex;

    public void OnEnable()
    {
        renderer.material.mainTexture = Textures[EnemyIndex];
    }

    public void Update()
    {

    }
}
