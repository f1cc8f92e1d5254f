/*
 * Shows one mission object at a time, starting from the Mission preference, and lets on-screen
 * arrow buttons step forward or back through Missions with wrap-around.
 */
using UnityEngine;

[System.Serializable]
public class CurrentMission : MonoBehaviour
{
    public float native_width = 1280;
    public float native_height = 800;
    
    public GameObject[] Missions;
    public int Index;

    public GameObject GUIManager;

    public Rect R_ArrowR = new Rect(0,0,0,0);
    public Rect L_ArrowR = new Rect(0,0,0,0);
    
    public GUIStyle L_Arrow;
    public GUIStyle R_Arrow;
	
    public void OnEnable()
    {
        Index = PlayerPrefs.GetInt("Mission");
        
        for (int i = 0; i < Missions.Length; i++)
        {
            Missions[i].SetActive(false);
        }

        // Index comes from the preference unchecked, so it must be below Missions.Length.
        Missions[Index].SetActive(true);
    }
    
	
public virtual void Update ()
	{
	
	}

public virtual void fwd ()
	{
   // At the last mission, forward wraps to 0; e.g. with 4 missions Index goes from 3 to 0.
   if(Index < Missions.Length - 1)
	{
		Missions[Index].SetActive(false);
		Index = Index + 1;
		Missions[Index].SetActive(true);
	}
			
 else if (Index == Missions.Length - 1)
	{
		Missions[Index].SetActive(false);
		Index = 0;
		Missions[Index].SetActive(true);	
	}
		
				

}

public virtual void Back ()
	{
   if(Index > 0)
	{
		Missions[Index].SetActive(false);
		Index = Index - 1;
		Missions[Index].SetActive(true);
	}
			
 else if (Index == 0)
	{
		Missions[Index].SetActive(false);
		Index = Missions.Length - 1;
		Missions[Index].SetActive(true);	
	}
		
				

}
public virtual void OnGUI ()
	{
	 // Rects are laid out for 1280x800 and scaled to the real screen; e.g. a 1920x1200 screen
	 // gives sx = sy = 1.5.
	 float sx =  Screen.width / native_width;
     float sy =  Screen.height / native_height;
     GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(sx, sy, 1));
	
				
	// Each arrow sends Click to GUIManager before changing the mission.
	if(GUI.Button(R_ArrowR, string.Empty, R_Arrow)){
					GUIManager.SendMessage("Click");
				fwd();
				}
				
					if(GUI.Button(L_ArrowR, string.Empty, L_Arrow)){
					GUIManager.SendMessage("Click");
				Back();
				}
				
			
				
}

}
