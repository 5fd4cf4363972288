/*
 * Keeps two static flags for other scripts. triggered is 1 while this trigger touches the object
 * named Runway_Main and returns to 0 whenever any collider leaves it. Finish_Runway turns true on
 * touching a Land-tagged collider and is cleared only in Start.
 */
using UnityEngine;

public class GroundTrigger : MonoBehaviour {
    public static int triggered = 0;
	public static bool Finish_Runway;
	void Start () {
		Finish_Runway = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
		if(other.gameObject.tag == "Land")
		{
			Finish_Runway = true;
		}
        if (other.gameObject.name == "Runway_Main")
        {
            triggered = 1;
        }
        Debug.Log("---------------->>>>>>>>>> Aircraft GroundTriggered with "+other.gameObject.name);
    }

    void OnTriggerStay(Collider other)
    {
       
        if (other.gameObject.name == "Runway_Main")
        {
            triggered = 1;
        }
		if(other.gameObject.tag == "Land")
		{
			Finish_Runway = true;
		}
    }

    void OnTriggerExit(Collider other)
    {
        triggered = 0;       

    }
}
