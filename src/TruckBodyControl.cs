/*
 * On the first collision only, GameManager is told to play the crash sound and switch to camera
 * rotation, and then the player's wheel physics is removed. The isLevelFinished flag blocks any
 * repeat.
 */
using UnityEngine;
using TalteVan;

public class TruckBodyControl : MonoBehaviour {
    private bool isLevelFinished = false;
    // Use this for initialization
    void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	void OnCollisionEnter(Collision collisionInfo) 
	{
        if (!isLevelFinished)
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.VEHICLECRASHSOUND, GameManager.GameState.CAMERAROTATION);
            isLevelFinished = true;
            WheelControllerGeneric wheelComp = (WheelControllerGeneric)GameObject.FindGameObjectWithTag("Player").GetComponent("WheelControllerGeneric");
            wheelComp.RemovePhysics();
        }
    }
    void OnTriggerEnter(Collider collisionInfo)
    {
        
    }
}
