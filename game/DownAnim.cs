/*
 * GoDown and GoUp play the BottomBarDown and BottomBar clips on this object's legacy Animation
 * component.
 */
using UnityEngine;

[System.Serializable]
public class DownAnim : MonoBehaviour
{

    public virtual void Start()
    {
	
    }

    public virtual void Update()
    {
	
    }

    public virtual void GoDown()
    {
        animation.Play("BottomBarDown");
    }

    public virtual void GoUp()
    {
        animation.Play("BottomBar");
    }



}
