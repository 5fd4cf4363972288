/*
 * Drives the in-flight HUD. The same component sits on several widgets, and each callback branches
 * on the widget's name, so a renamed widget loses its behaviour. The slider sets the target speed,
 * the height label raycasts to the ground, the speed label shows MoveAirPlane.speed, and buttons
 * switch cameras, start the plane, toggle gear and brakes, pause or leave. Pausing goes through
 * GamePlayScript.haltGame on Root.
 */
using UnityEngine;

public class Hud : MonoBehaviour
{
	public ControlTutorialScript tutorialController = null;
	private UISlider speedSlider;
	private UISprite brakeBtn;
	private UILabel speedLabel;
	private UILabel heightLabel;
	private UISprite landingGearButton;
	
	private RaycastHit hit = new RaycastHit ();
	private Ray myray = new Ray ();
	Vector3 newPosition;
	int RayCastCounter = 0;
	public static float currentAltitude = 0;
	
	private float timeToActivateSliderTutorialStep;
	
	private bool shouldPlaySound = true;
	
	void Awake ()
	{
		Constant.AIRCRAFT_STARTED = true;
	}
	
	void Start ()
	{
		 
		if (gameObject.name == "speedSlider") {
			speedSlider = gameObject.GetComponent<UISlider> ();
		}
		
		if (gameObject.name == "heightLbl") {
			heightLabel = gameObject.GetComponent<UILabel> ();
		}
		
		if (gameObject.name == "speedLbl") {
			speedLabel = gameObject.GetComponent<UILabel> ();
		}
		if (gameObject.name == "landingGear") {
			landingGearButton = gameObject.GetComponent<UISprite> ();
		}
		if (gameObject.name == "BrakeBtn") {
			brakeBtn = gameObject.GetComponent<UISprite>();
		}
		
		timeToActivateSliderTutorialStep = Time.time;
		if (GameObject.FindGameObjectWithTag ("HUD") != null) {
			// OnSpeedSliderChange uses tutorialController without a null check, so the HUD-tagged
			// object must carry ControlTutorialScript.
			tutorialController = GameObject.FindGameObjectWithTag ("HUD").GetComponent<ControlTutorialScript> ();
		}
	}
    void OnPress(bool isDown)
    {


        // Holding btn_brake brakes only while pressed, unlike BrakeBtn in OnClick, which toggles.
        if (this.name.Equals("btn_brake"))
        {
            MoveAirPlane mp = GameObject.FindGameObjectWithTag("aircraft").GetComponent<MoveAirPlane>();
            if (isDown)
            {
                mp.enableBrakes();
            }
            else if (!isDown)
            {
                mp.disableBrakes();
            }
        }
    }
	void OnClick ()
	{
		if (gameObject.name == "cameraBtn") {
			Debug.Log ("Before " + SwitchCameras.currentCamera);
			SwitchCameras.currentCamera++;
			// Cycles between two cameras: 0 becomes 1 and 1 becomes 0.
			SwitchCameras.currentCamera %= 2;
			
			Debug.Log ("CameraButton" + SwitchCameras.currentCamera);
			SwitchCameras scm = (SwitchCameras)GameObject.Find ("CameraSwitchGameObject").GetComponent (typeof(SwitchCameras));
			scm.swtichCamera ();
		}
		
		if (gameObject.name == "homeBtn") {
			Application.LoadLevel ("MenuScene");
		} 

		if (gameObject.name == "pauseBtn") {
			pauseGame ();
		}
		
		if (gameObject.name == "RaceBtn") {
			// Starts the plane once; a second later the race button is hidden and the started
			// flags in MoveAirPlane are set.
			if (!Constant.AIRCRAFT_STARTED) {
				Constant.AIRCRAFT_STARTED = true;
				GameObject instructionArrow = GameObject.FindGameObjectWithTag ("InstructionArrow");
				if (instructionArrow) {
					Destroy (instructionArrow);
				}
				Invoke ("hideRaceButton", 1.0f);
			}
		}
     
		if (gameObject.name == "landingGear") {
			// Gear toggles only while off the runway. The sprite name holds the state: clicking
			// the Dn sprite calls turnOffLandingGear and shows Up, and the reverse.
			if (GroundTrigger.triggered == 0) {
				LandingGearControllerScript landingGearController = GameObject.FindGameObjectWithTag ("aircraft").GetComponent<LandingGearControllerScript> ();
				if (landingGearButton.spriteName == "Landing_Gear_Dn_Position") {
					landingGearController.turnOffLandingGear (true);
					landingGearButton.spriteName = "Landing_Gear_Up_Position";
				} else {
					
					landingGearController.turnOnLandingGear (true);
					landingGearButton.spriteName = "Landing_Gear_Dn_Position";
				}
			}
		}
		if (gameObject.name == "BrakeBtn") {
			
			MoveAirPlane mp = GameObject.FindGameObjectWithTag ("aircraft").GetComponent<MoveAirPlane> ();
			
			// The toggle follows MoveAirPlane.isBreak, so the sprite tracks the aircraft's real
			// brake state.
			if (mp.isBreak) {
				brakeBtn.spriteName = "BrakeDown";
                mp.disableBrakes();
                Debug.Log("DISABLE BRAKES");
                
            } else {
				brakeBtn.spriteName = "BrakeUp";
                mp.enableBrakes();
                Debug.Log("ENABLE BRAKES");
            }			 
		
		}
		if (gameObject.name == "btn_close") {
			
			Constant.AIRCRAFT_STARTED = true;
		
		}
	}
	
	void hideRaceButton ()
	{
		GameObject.Find ("RaceBtn").SetActive (false);
		MoveAirPlane.isCtrl = false;
		MoveAirPlane.isPlaneStarted = true;
	}
	
	void Update ()
	{
		if (gameObject.name == "speedSlider" && MoveAirPlane.isPlaneStarted) {
			
			OnSpeedSliderChange ();
		}
		
		if (gameObject.name == "heightLbl") {
			
			
			// Raycasts every fifth frame only; the frames between reuse the last hit. The mask 1
			// << 4 = 16 hits layer 4 only, from a point 100 along x and 24.11 below the aircraft.
			if (RayCastCounter % 5 == 0) {
				RayCastCounter = 0;
				
				newPosition.x = MoveAirPlane.positionX + 100;
				newPosition.y = MoveAirPlane.positionY - 24.11f;
				newPosition.z = MoveAirPlane.positionZ;		
				
				int layerMask = 1 << 4;
				
				Physics.Raycast (newPosition, Vector3.down, out hit, Mathf.Infinity, layerMask);
			}
			RayCastCounter++;
			
			//Display values
			
			currentAltitude = hit.distance;
			// Off the runway the distance shows ten times larger, so a 12.5 hit reads 125.00 m; on
			// the runway it reads 12.50 m. currentAltitude keeps the raw value.
			if (GroundTrigger.triggered == 0) {
				heightLabel.text = ((hit.distance * 10.0f) + 0.0f).ToString ("F2") + " m";
			} else {
				heightLabel.text = (hit.distance).ToString ("F2") + " m";
			}
			
			
		}
		
		if (gameObject.name == "speedLbl") {
			speedLabel.text = (Mathf.Round (MoveAirPlane.speed) + " mph");
		}
		
		if (gameObject.name == "pauseBtn") {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				// This check stops repeated Escape presses from stacking pause menus.
				if (GameObject.FindGameObjectWithTag ("MissionPauseMenu") == null) {
					pauseGame ();
				}
			}
		}   
	}
	
	
	void OnSpeedSliderChange ()
	{
		// Reads the speed set on the previous frame, since the slider updates it below; above 250
		// the tutorial moves from INTRO to TAKEOFF.
		if (tutorialController.currentState == ControlTutorialScript.TutorialState.INTRO) {
			if ((Constant.AIRCRAFT_MAX_SPEED) > 250) {
				tutorialController.SetState (ControlTutorialScript.TutorialState.TAKEOFF);
			}
		}
		
		
		if (speedSlider) {
			
			// Engine sound starts once per Hud instance, on the first frame the slider is
			// processed.
			if (shouldPlaySound) {
				shouldPlaySound = false;
				GameObject aircraft = GameObject.FindGameObjectWithTag ("aircraft");
				
				aircraft.GetComponent<MoveAirPlane> ().startAircraftEngineSound ();
			}
			
			float maxspeed = 1250;
			
			if (!UserPrefs.isTutorialCompleted)	//Tutorial Is Running
			{
				maxspeed = 550;
			}
			
			// For example, a slider value of 0.8 gives 1000, or 440 while the tutorial is
			// unfinished.
			Constant.AIRCRAFT_MAX_SPEED = maxspeed * speedSlider.sliderValue;		
		}
	}
	
	
	void pauseGame ()
	{
		Instantiate (Resources.Load ("Menus_New/MissionPauseMenu"));
		
		// Needs an object named Root with GamePlayScript; haltGame(false, false) pauses without
		// grading or unlocking.
		GameObject root = GameObject.Find ("Root");
		GamePlayScript gamePlayScript = root.GetComponent<GamePlayScript> ();
		gamePlayScript.haltGame (false, false);
	}
}
