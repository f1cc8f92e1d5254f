/*
 * Colours the body material: the player car uses its saved colour index, and AI cars pick one at
 * random.
 */
using UnityEngine;

[System.Serializable]
public class SetGetColor : MonoBehaviour
{
	public Material Body;
	public Color[] Colors;
	public string CarName = string.Empty;
	public bool isAI = false;
    public virtual void Start ()
	{
		if (!isAI) {
			CarName = GameManager.CarName;
			Body.SetColor("_DiffuseColor", Colors[PlayerPrefs.GetInt(CarName + "_Color")]);
		}
		else
		{
			// Integer Random.Range excludes its upper bound, so the index stays inside Colors.
			Body.SetColor("_DiffuseColor", Colors[Random.Range(0, Colors.Length)]);
		}
	}
}
