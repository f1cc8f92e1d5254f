// Stand-in for the engine's blur image effect on the main camera: CarGUI enables it at the
// finish. Nothing is rendered; only its enabled state matters.
using UnityEngine;

public class BlurEffect : MonoBehaviour
{
}
