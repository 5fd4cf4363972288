/*
 * Runs one level. Start spawns the aircraft for the current mode, builds the level prefab and its
 * radar markers, picks a ground or airborne start and fills the fuel bar. FixedUpdate first times
 * the 3 s ready label, then counts flight time against the level's limit, shrinking the fuel bar
 * and raising the out-of-fuel flag when time runs out. Checkpoint completion and pausing go
 * through haltGame, which freezes time and, on success, grades a medal from the time used and
 * unlocks progress.
 */
using UnityEngine;
using System.Collections;

public class GamePlayScript : MonoBehaviour
{
	public bool isTutorialRunning = false;
	
	private float readyTime = 3f;
	/// <summary>
	/// First counts the ready-label time, then restarts at 0 and counts flight time; the fuel bar
	/// and calculateMedal both read it.
	/// </summary>
	private float deltaTime;
	private bool isLabelShowing = true;
	private bool isMissionFinished = false;
	private bool isMissionPaused = false;
	private float levelTime;
	private GameObject hud;
	
	private UISlicedSprite fuelFiller;
	
	
	void Awake ()
	{
		// Static fields survive scene loads, so per-level flags must be reset here or in Start.
		Constant.IS_ALL_POINT_ACHIVED = false;
		hud = GameObject.FindWithTag ("HUD");
	}
	
	
	// Use this for initialization
	void Start ()
	{
		// The aircraft must exist before the start setup and setAircraftInitialValues look it up
		// by tag, and its speed of 800 must be set before startAircraftFromAir halves it.
		instantiateAircraft ();

		Constant.IS_OUT_OF_FUEL = false;
		
		Constant.NUMBER_OF_CHECKPOINTS_ACHIEVED = 0;
		instantiateLevel ();
		if (Constant.CURRENT_EPISODE_IDENTIFIER != Constant.INSTRUCTIONS_IDENTIFIER) {
			if (LevelManagerScript.shouldStartAircraftFromAir (Constant.CURRENT_LEVEL)) {
				startAircraftFromAir ();
			}
			else {
				startAirCraftFromGround ();
				displayInstruction (Constant.INSTRUCTION_clearedForTakeOff);
			}
		}
		GameObject.FindGameObjectWithTag ("aircraft").GetComponent<MoveAirPlane> ().setAircraftInitialValues ();
		
		fuelFiller = GameObject.FindWithTag ("fuelFiller").GetComponent<UISlicedSprite> ();
		// 150 is the full fuel-bar width; FixedUpdate scales it down from here.
		fuelFiller.transform.localScale = new Vector3 (150f, fuelFiller.transform.localScale.y);
	}
	
	
	void Update ()
	{
	}
	
	
	void FixedUpdate ()
	{
		// While the ready label shows, the clock runs whatever AIRCRAFT_STARTED holds; afterwards
		// it runs only while the aircraft is started. A finished or paused mission stops it.
		if (!isMissionFinished && !isMissionPaused) {
			if (isLabelShowing) {
				deltaTime += Time.fixedDeltaTime;
			} else {
				if (Constant.AIRCRAFT_STARTED) {
					deltaTime += Time.fixedDeltaTime;
				}
			}
		}
		
		// After 3 s the label is hidden and deltaTime restarts at 0, so the fuel timer leaves out
		// the ready period.
		if (isLabelShowing && deltaTime > readyTime && GameObject.FindWithTag ("readyLabel")) {
			GameObject.FindWithTag ("readyLabel").SetActive (false);
			isLabelShowing = false;
			deltaTime = 0;
		}
		
		if (!isLabelShowing && Constant.AIRCRAFT_STARTED && !isMissionFinished && !isMissionPaused && !Constant.IS_OUT_OF_FUEL) {
			// The width falls linearly with time used: with levelTime 120 and deltaTime 30 it is
			// 150 × 90 / 120 = 112.5.
			fuelFiller.transform.localScale = new Vector3 (150f * (levelTime - deltaTime) / levelTime, fuelFiller.transform.localScale.y);
			// IS_OUT_OF_FUEL excludes this block on later steps, so the message and blinking start
			// once.
			if (deltaTime > levelTime) {
				Constant.IS_OUT_OF_FUEL = true;
				GameObject outFuel = GameObject.Find ("Out_Fuel");
				if (outFuel) {
					TextMesh fuelNotifierTextMesh = outFuel.GetComponent<TextMesh> ();
					fuelNotifierTextMesh.text = "Out Of Fuel";
					
					StartCoroutine (DoBlinks (2.0f, 0.2f));
				}
				
			}
		}
		
	}
	
	/// <summary>
	/// Toggles every renderer under Out_Fuel each blinkTime until the duration is used up, then
	/// enables all of them so the message ends visible.
	/// </summary>
	private IEnumerator DoBlinks (float duration, float blinkTime)
	{
		Renderer[] renderer = GameObject.Find ("Out_Fuel").GetComponentsInChildren<Renderer> ();
		while (duration > 0f) {
			// Each step waits blinkTime and counts it off the duration; WaitForSeconds stalls
			// while timeScale is zero.
			duration -= blinkTime;
			for (int i = 0; i < renderer.Length; i++) {
				renderer [i].enabled = !renderer [i].enabled;
			}
			yield return new WaitForSeconds (blinkTime);
		}
		for (int i = 0; i < renderer.Length; i++) {
			renderer [i].enabled = true;
		}
	}
	
	
	private void instantiateAircraft ()
	{
		// The mode picks the cargo plane prefab; all three branches set the same max speed of 800.
		if (Constant.CURRENT_MODE_IDENTIFIER == Constant.EASY_IDENTIFIER) {
			//EP_1 Planes
			Constant.CURRENT_AIRCRAFT_IDENTIFIER = Constant.Cargo_Plane_01;			
			Constant.AIRCRAFT_MAX_SPEED = 800f;
		}
		else if (Constant.CURRENT_MODE_IDENTIFIER == Constant.MEDIUM_IDENTIFIER) {
			//EP_2 Planes
			Constant.CURRENT_AIRCRAFT_IDENTIFIER = Constant.Cargo_Plane_02;
			Constant.AIRCRAFT_MAX_SPEED = 800f;
		}
		else {
			//EP_3 Planes
			Constant.CURRENT_AIRCRAFT_IDENTIFIER = Constant.Cargo_Plane_03;
			Constant.AIRCRAFT_MAX_SPEED = 800f;
		}
		
		string aircraftName = "Aircrafts/" + Constant.CURRENT_AIRCRAFT_IDENTIFIER;
		GameObject aircraft = Instantiate (Resources.Load (aircraftName), new Vector3 (0.0f, 0.0f, 0.0f), Quaternion.identity) as GameObject;
		aircraft.transform.position = LevelManagerScript.aircraftPositionForLevel (Constant.CURRENT_LEVEL);
		aircraft.transform.rotation = Quaternion.Euler (LevelManagerScript.aircraftRotationForLevel (Constant.CURRENT_LEVEL));
		GameObject.FindGameObjectWithTag ("InitialCamera").GetComponent<CameraScript> ().setTarget ();
		setBodyColor ();
		
	}
	/// <summary>
	/// This function sets the color of plane according to user selection else it will set standard color
	/// </summary>
	public void setBodyColor ()
	{

		// Vehicles and colours are 1-based, hence the -1: vehicle 2 with colour 3 uses
		// CargoPlane02[2]. Vehicle 3 textures only the body; vehicles 1 and 2 also texture two
		// WingFlaps objects.
		int currentColor = VehicleManager.vehicleArray [UserPrefs.currentVehicle - 1].currentColor;		
		GameObject Plane = GameObject.FindGameObjectWithTag ("vehicle_body");
		GameObject[] wings = GameObject.FindGameObjectsWithTag ("WingFlaps");
		VehicleManager vm = GameObject.FindGameObjectWithTag ("VehicleManager").GetComponent<VehicleManager> ();
		
		switch (UserPrefs.currentVehicle) {
		case 1:
			Plane.renderer.material.mainTexture = vm.CargoPlane01 [currentColor - 1];
			wings [0].renderer.material.mainTexture = vm.CargoPlane01 [currentColor - 1];
			wings [1].renderer.material.mainTexture = vm.CargoPlane01 [currentColor - 1];
			break;
		
		case 2:
			Plane.renderer.materials [0].mainTexture = vm.CargoPlane02 [currentColor - 1];
			wings [0].renderer.material.mainTexture = vm.CargoPlane02 [currentColor - 1];
			wings [1].renderer.material.mainTexture = vm.CargoPlane02 [currentColor - 1];
			break;
		
		case 3:
			Plane.renderer.material.mainTexture = vm.CargoPlane03 [currentColor - 1];	
			break;		
		
		}
		
	}
	
	private void instantiateLevel ()
	{
		LevelManagerScript levelManger = GameObject.FindGameObjectWithTag ("LevelManager").GetComponent<LevelManagerScript> ();
		

		string levelName = "Levels/level_" + Constant.CURRENT_LEVEL;
		
		GameObject levelObject = Instantiate (Resources.Load (levelName), new Vector3 (0.0f, 0.0f, 0.0f), Quaternion.identity) as GameObject;
		// One child is not counted, so a prefab with 8 children yields 7 checkpoints.
		Constant.TOTAL_CHECKPOINTS_IN_CURRENT_LEVEL = levelObject.transform.childCount - 1;
		
		GameObject.FindWithTag ("radar").GetComponent<RadarScript> ().createRadarIndicators (levelObject.transform);
		levelTime = LevelManagerScript.timeForLevel (Constant.CURRENT_LEVEL);
		
		isMissionFinished = false;
		// timeScale is global and haltGame sets it to 0, so it is restored here for the new level.
		Time.timeScale = 1.0f;
		Constant.AIRCRAFT_STARTED = true;
	}
	
	private string getLevelFolderName (int mode)
	{
		switch (mode) {
		case 1:
			return "Easy";
		case 2:
			return "Medium";
		case 3:
			return "Hard";
		default :
			return "Easy";
		}
	}
	
	public void checkPointHasBeenAcheieved ()
	{		
		// The level completes here only when landing is not the final point; reaching every
		// checkpoint always sets IS_ALL_POINT_ACHIVED.
		Constant.NUMBER_OF_CHECKPOINTS_ACHIEVED++;		
		if (Constant.NUMBER_OF_CHECKPOINTS_ACHIEVED == Constant.TOTAL_CHECKPOINTS_IN_CURRENT_LEVEL && !Constant.IS_LANDING_IS_FINAL_POINT) {
			PlayerPrefManager.ReportLevelCompleted ();
			// Advances only when this is the episode's highest unlocked level: a stored 4 on level
			// 4 becomes 5, while replaying level 2 changes nothing.
			if (UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] == Constant.CURRENT_LEVEL) {				
				UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] = Constant.CURRENT_LEVEL + 1;
				UserPrefs.Save ();
			}
			Instantiate (Resources.Load ("Menus_New/MissionCompleteMenu"));
			Constant.IS_LEVEL_FINISH = true;
			// Time freezes and the medal and unlocks are settled before the ad and the rate-us
			// check run.
			haltGame (true, true);
			SingeltonBase<AdsManager>.Instance.DisplayAd ();			
			Constant.DisplayRateUsDialog ();
		}
		if (Constant.NUMBER_OF_CHECKPOINTS_ACHIEVED == Constant.TOTAL_CHECKPOINTS_IN_CURRENT_LEVEL) {
			Constant.IS_ALL_POINT_ACHIVED = true;
		}
	}
	
	
	void startAirCraftFromGround ()
	{
		// The ground start sets the runway trigger and clears the sensors; startAircraftFromAir
		// sets the opposite values.
		GroundTrigger.triggered = 1;
		SensorRear.sensorRear = 0;
		SensorFrontUp.sensorFrontUp = 0;
		SensorFront.sensorFront = 0;
		Constant.AIRCRAFT_INITIAL_SPEED = 0f;
	}
	
	void startAircraftFromAir ()
	{
		
		GroundTrigger.triggered = 0;
		SensorRear.sensorRear = 1;
		SensorFrontUp.sensorFrontUp = 1;
		SensorFront.sensorFront = 1;
		// With instantiateAircraft's 800 this gives 400, and the slider is placed at the matching
		// half. Once the plane starts, Hud rescales the speed to 1250 × 0.5 = 625.
		Constant.AIRCRAFT_INITIAL_SPEED = Constant.AIRCRAFT_MAX_SPEED / 2;
		UISlider speedSlider = GameObject.FindGameObjectWithTag ("HUD_ThrottleSlider").GetComponent<UISlider> ();
		speedSlider.sliderValue = 0.5f;
		GameObject aircraft = GameObject.FindGameObjectWithTag ("aircraft");
		aircraft.GetComponent<LandingGearControllerScript> ().turnOffLandingGear (false);
		aircraft.GetComponent<MoveAirPlane> ().startAircraftEngineSound ();
	}
	
	void displayInstruction (string instruction)
	{
		Constant.getInstructionPanelBehaviour ().displayInstruction (instruction);
		if (UserPrefs.isTutorialCompleted) {
			Constant.AIRCRAFT_STARTED = true;
		}
	}
	
	void ClearInstructions ()
	{
	}
	
	public void haltGame (bool finishLevel, bool isSuccess)
	{
		hud.SetActive (false);
		isMissionFinished = finishLevel;
		isMissionPaused = !finishLevel;
		// timeScale 0 stops FixedUpdate, so deltaTime keeps the value calculateMedal reads.
		Time.timeScale = 0.0f;
		if (isSuccess) {
			calculateMedal ();
			unlockNextLevel ();
		}
	}
	
	/// <summary>
	/// Clears only the pause; isMissionFinished stays set, so a finished level's clock stays
	/// stopped.
	/// </summary>
	public void unhaltGame ()
	{
		hud.SetActive (true);
		Time.timeScale = 1.0f;
		isMissionPaused = false;
	}

	private void unlockNextLevel ()
	{
		// On level 6 of the highest unlocked episode below 3, it logs the event, shows a badge and
		// unlocks the next episode. Mode 1 gives the squadron badge, mode 2 the commander badge,
		// and mode 3 nothing.
		if (Constant.CURRENT_LEVEL == Constant.GAME_MAX_LEVEL) {
			if (Constant.CURRENT_MODE_IDENTIFIER == PlayerPrefManager.GetMaxEP () && Constant.CURRENT_MODE_IDENTIFIER < Constant.GAME_MAX_EP) {
				
				if (Constant.CURRENT_MODE_IDENTIFIER == Constant.MEDIUM_IDENTIFIER) {
					GameAnalyticsEventLogger.LogThirdEpisodePlayedEvent ();
					Instantiate (Resources.Load ("EpisodesuccessPrefabs/comnaderbadge"));
				} else {				
					GameAnalyticsEventLogger.LogSecondEpisodePlayedEvent ();
					Instantiate (Resources.Load ("EpisodesuccessPrefabs/squadronBadge"));
				}
						
				PlayerPrefManager.UnlockNextEP ();
			}
		} else if (Constant.CURRENT_LEVEL < Constant.GAME_MAX_LEVEL && Constant.CURRENT_MODE_IDENTIFIER == PlayerPrefManager.GetMaxEP () && Constant.CURRENT_LEVEL == PlayerPrefManager.GetLevelNumber ()) {
			// Below the last level, only the latest unlocked level of the highest episode unlocks
			// the next one.
			PlayerPrefManager.UnlockNextLevel ();
		}
	}
	
	private void calculateMedal ()
	{
		// The first threshold the percent does not exceed wins; above 100, no medal is set or
		// saved.
		float finishedInPercent = (deltaTime / levelTime) * 100.0f;
		if (finishedInPercent <= Constant.PERCENT_FOR_GOLD) {
			Debug.Log ("*** Gold Medal ***");
			Constant.CURRENT_MEDAL = Constant.MEDAL_GOLD_IDENTIFIER;
			PlayerPrefManager.SetMedal (Constant.CURRENT_MODE_IDENTIFIER, Constant.CURRENT_LEVEL, Constant.MEDAL_GOLD_IDENTIFIER);
		} else if (finishedInPercent <= Constant.PERCENT_FOR_SILVER) {
			Debug.Log ("*** Silver Medal ***");
			Constant.CURRENT_MEDAL = Constant.MEDAL_SILVER_IDENTIFIER;
			PlayerPrefManager.SetMedal (Constant.CURRENT_MODE_IDENTIFIER, Constant.CURRENT_LEVEL, Constant.MEDAL_SILVER_IDENTIFIER);
		} else if (finishedInPercent <= Constant.PERCENT_FOR_BRONZE) {
			Debug.Log ("*** Bronze Medal ***");
			Constant.CURRENT_MEDAL = Constant.MEDAL_BRONZE_IDENTIFIER;
			PlayerPrefManager.SetMedal (Constant.CURRENT_MODE_IDENTIFIER, Constant.CURRENT_LEVEL, Constant.MEDAL_BRONZE_IDENTIFIER);
		}
	}
}
