/*
 * Raises and lowers an aircraft's landing gear by tweening the local rotation of tagged gear
 * objects with iTween, choosing target angles from Constant.CURRENT_AIRCRAFT_IDENTIFIER. Both
 * public methods first call findLandingGears, which looks up the gear objects by tag and caches
 * them, and then tween only the ones it found. The front gear is looked up for every aircraft, but
 * the rear left and right gear only for Cargo_Plane01, 02 and 03.
 */
using UnityEngine;

public class LandingGearControllerScript : MonoBehaviour {
	/// <summary>
	/// These are cached gear references. A destroyed object tests false in Unity, so
	/// findLandingGears looks it up again.
	/// </summary>
	GameObject landingGearFront;
	GameObject landingGearBack;

	GameObject landingGearBackRight;
	GameObject landingGearBackLeft;

	/// <summary>
	/// findLandingGears fills these wheel references for A30a; neither public method tweens them.
	/// </summary>
	GameObject LeftBack_wheel;
	GameObject LeftMiddle_wheel;
	GameObject LeftWing_wheel;
	GameObject BackRight_wheel;
	GameObject RightMiddle_wheel;
	GameObject RightWing_wheel;

	GameObject landingGearWingLeft;
	GameObject landingGearWingRight;
	GameObject landingGearHarrierBack;

	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}



	public void turnOffLandingGear(bool animated)
	{
		float animationTime = 1f;
		// Raising takes 15 s when animated and 1 s otherwise.
		if (animated) {animationTime = 15f;}
		findLandingGears();
		if(Constant.CURRENT_AIRCRAFT_IDENTIFIER == "Cargo_Plane01"){ 
			if(landingGearFront)
			{
				iTween.RotateTo(landingGearFront,iTween.Hash("x",-94.29f,"time",animationTime,"islocal",true));
			}
			if(landingGearBackRight)
			{
				iTween.RotateTo(landingGearBackRight,iTween.Hash("x",-68.32f,"time",animationTime,"islocal",true));
			}
			if(landingGearBackLeft)
			{
				iTween.RotateTo(landingGearBackLeft,iTween.Hash("x",-68.32f,"time",animationTime,"islocal",true));
			}
				
			
		}
		else if(Constant.CURRENT_AIRCRAFT_IDENTIFIER == "Cargo_Plane02"){ 
			if(landingGearFront)
			{
				iTween.RotateTo(landingGearFront,iTween.Hash("x",-79.29f,"time",animationTime,"islocal",true));
			}
			// Unlike Cargo_Plane01, the rear legs fold on z and mirror each other: right to
			// -86.32, left to 86.32.
			if(landingGearBackRight)
			{
				iTween.RotateTo(landingGearBackRight,iTween.Hash("z",-86.32f,"time",animationTime,"islocal",true));
			}
			if(landingGearBackLeft)
			{
				iTween.RotateTo(landingGearBackLeft,iTween.Hash("z",86.32f,"time",animationTime,"islocal",true));
			}
		}
		else{
			// Every other aircraft, Cargo_Plane03 included, lands here. Rear gear is only looked
			// up for the cargo planes, so for other aircraft those references stay null unless an
			// earlier call set them.
			if(landingGearFront)
			{
				iTween.RotateTo(landingGearFront,iTween.Hash("z",189.29f,"time",animationTime,"islocal",true));
			}
			if(landingGearBackRight)
			{
				iTween.RotateTo(landingGearBackRight,iTween.Hash("x",22.32f,"time",animationTime,"islocal",true));
			}
			if(landingGearBackLeft)
			{
				iTween.RotateTo(landingGearBackLeft,iTween.Hash("x",22.32f,"time",animationTime,"islocal",true));
			}				
		}
		
	}
	
	
	/// <summary>
	/// Lowers the gear. Animated takes 10 s, otherwise 1 s. Cargo_Plane01 and 02 rotate back to
	/// local x 0, and the rear gear, which Cargo_Plane02 raises on z, to local z 0 as well.
	/// </summary>
	public void turnOnLandingGear(bool animated)
	{
		float animationTime = 1f;
		if (animated) {animationTime = 10f;}
		findLandingGears();
		Debug.Log("Animated:" + animated);
		if(Constant.CURRENT_AIRCRAFT_IDENTIFIER == "Cargo_Plane01" || Constant.CURRENT_AIRCRAFT_IDENTIFIER == "Cargo_Plane02"){
			
			if(landingGearFront)
			{
				iTween.RotateTo(landingGearFront, iTween.Hash("x",0f,"time",animationTime,"islocal",true));
			}
			if(landingGearBackRight)
			{
				iTween.RotateTo(landingGearBackRight, iTween.Hash("x",0f,"z",0f,"time",animationTime,"islocal",true));
			}
			if(landingGearBackLeft)
			{
				iTween.RotateTo(landingGearBackLeft, iTween.Hash("x",0f,"z",0f,"time",animationTime,"islocal",true));
			}
			
		}
		else{
			if(landingGearFront)
			{
				iTween.RotateTo(landingGearFront, iTween.Hash("z",94f,"time",animationTime,"islocal",true));
			}
			if(landingGearBackRight)
			{
				iTween.RotateTo(landingGearBackRight, iTween.Hash("x",-90f,"time",animationTime,"islocal",true));
			}
			if(landingGearBackLeft)
			{
				iTween.RotateTo(landingGearBackLeft, iTween.Hash("x",-90f,"time",animationTime,"islocal",true));
			}
		}
		// With animation the completion callback fires at 5 s, halfway through the 10 s rotation;
		// it only writes a log line.
		Invoke("landingGearDownAnimationCompleted",animationTime - 5);
	}

	/// <summary>
	/// Finds each gear object by tag only while its cached reference is missing, so repeated calls
	/// do no search once all are found. The set searched depends on the current aircraft: A30a gets
	/// its six wheels, and the three cargo planes get the rear legs.
	/// </summary>
	void findLandingGears()
	{
		if(!landingGearFront)
		{
			landingGearFront = GameObject.FindGameObjectWithTag("LandingGear_Front");
		}

		if(Constant.CURRENT_AIRCRAFT_IDENTIFIER == "A30a"){
		if(!LeftBack_wheel)
		{
			LeftBack_wheel= GameObject.FindGameObjectWithTag("LeftBack_wheel");
		}
		if(!LeftMiddle_wheel)
		{
			LeftMiddle_wheel= GameObject.FindGameObjectWithTag("LeftMiddle_wheel");
		}
		if(!LeftWing_wheel)
		{
			LeftWing_wheel= GameObject.FindGameObjectWithTag("LeftWing_wheel");
		}
		if(!BackRight_wheel)
		{
			BackRight_wheel= GameObject.FindGameObjectWithTag("BackRight_wheel");
		}
		if(!RightMiddle_wheel)
		{
			RightMiddle_wheel= GameObject.FindGameObjectWithTag("RightMiddle_wheel");
		}
		if(!RightWing_wheel)
		{
			RightWing_wheel= GameObject.FindGameObjectWithTag("RightWing_Wheel");
		}
		}
		else if(Constant.CURRENT_AIRCRAFT_IDENTIFIER == "Cargo_Plane01" || Constant.CURRENT_AIRCRAFT_IDENTIFIER == "Cargo_Plane02" || Constant.CURRENT_AIRCRAFT_IDENTIFIER == "Cargo_Plane03")
		{
			if(!landingGearFront)
			{
				landingGearFront = GameObject.FindGameObjectWithTag("LandingGear_Front");
			}
			if(!landingGearBackRight)
			{
				landingGearBackRight = GameObject.FindGameObjectWithTag("LandingGear_Back_Right");
			}
			if(!landingGearBackLeft)
			{
				landingGearBackLeft = GameObject.FindGameObjectWithTag("LandingGear_Back_Left");
			}
		}
	}

	void landingGearDownAnimationCompleted()
	{
		Debug.Log("landingGearDownAnimationCompleted");
	}

	

}
