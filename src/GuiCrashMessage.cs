using UnityEngine;

/// <summary>
/// OnGUI checks the crash state but draws nothing.
/// </summary>
public class GuiCrashMessage : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
        if (MoveAirPlane.gameOver == 2)
        {
        }
    }
}
