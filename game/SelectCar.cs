/*
 * On click, passes this button's configured index to the car manager's SelectIt.
 */
using UnityEngine;

[System.Serializable]
public class SelectCar : MonoBehaviour
{
	public int myIndex = 0;
	public CarManager carManager;
    public virtual void Start ()
	{
	}
    public virtual void OnClick ()
	{
		carManager.SelectIt(myIndex);
	}
}
