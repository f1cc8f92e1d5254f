using UnityEngine;

public class GeneralEndOfRace : MonoBehaviour {

public lap_script lapScript;

private bool hasFinished;
private bool hasFadedGUIIn;
private int positionFinished;

public virtual void Start () {
}

public virtual void Update () {

// Check if race is over
hasFinished = lapScript.hasfinished;

// Check position that was finished in
positionFinished = lapScript.positionfinished;

// The flag latches, so this branch runs only once per scene load.
if(hasFinished && !hasFadedGUIIn){	

hasFadedGUIIn = true;

}
}

}
