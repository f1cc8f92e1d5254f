/*
 * At start, compares the coin total shown in TotalMoney with myPrice and writes the shortfall or
 * an affordable message to this object's label.
 */
using UnityEngine;

[System.Serializable]
public class GetMoney : MonoBehaviour {
	public int myPrice;
	public UILabel TotalMoney;
	public int NeedMore;

	public virtual void Start () {
		
		// TotalMoney must hold a plain integer, since int.Parse throws otherwise.
		int mymoney = int.Parse(TotalMoney.text);
		
		// Example: 300 coins against a price of 500 gives -200, shown as 200 more coins.
		NeedMore = mymoney - myPrice;
		
		if( NeedMore < 0 )
		{
			NeedMore = NeedMore * -1;
			GetComponent<UILabel>().text = "you need "+ NeedMore + " more coins to buy this car";
		}else
			GetComponent<UILabel>().text = "You have enough coins to buy this car";
	}
}
