/*
 * Shows one car and its spec object at a time, starting from the index saved under SelectedIndex.
 * fwd and Back step the index with wraparound and call SelectIt, which hides every entry in both
 * arrays before showing the chosen one, so CarSpecs needs an entry at each CarInUse index.
 */
using UnityEngine;

public class CarManager : MonoBehaviour {
public GameObject[] CarInUse;
public int CarToSelect;
public GameObject[] CarSpecs;

public virtual void Awake () {

CarToSelect = PlayerPrefs.GetInt("SelectedIndex");

}

public virtual void SelectIt ( int myIndex  ){

for(int i = 0 ; i< CarInUse.Length ; i++) CarInUse[i].SetActive ( false );

for(int i = 0 ; i< CarSpecs.Length ; i++) CarSpecs[i].SetActive ( false );

CarInUse[myIndex].SetActive ( true );

CarSpecs[myIndex].SetActive ( true );
}

/// <summary>
/// Steps to the next car, wrapping from the last back to the first.
/// </summary>
public virtual void fwd () {
CarToSelect = CarToSelect < CarInUse.Length - 1 ? CarToSelect + 1 : 0;
SelectIt ( CarToSelect );
}

public virtual void Back () {
// From 0 it wraps to the last car.
CarToSelect = CarToSelect > 0 ? CarToSelect - 1 : CarInUse.Length - 1;
SelectIt ( CarToSelect );
}

public virtual void OnEnable () {

CarToSelect = PlayerPrefs.GetInt("SelectedIndex");

for(int i = 0 ; i< CarInUse.Length ; i++) CarInUse[i].SetActive ( false );

for(int i = 0 ; i< CarSpecs.Length ; i++) CarSpecs[i].SetActive ( false );

CarInUse[CarToSelect].SetActive ( true );

CarSpecs[CarToSelect].SetActive ( true );

}
}
