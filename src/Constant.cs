/*
 * Holds the game's shared settings and run-time state as static members, plus a few static
 * helpers. Const fields fix identifiers, thresholds and resource names. The non-const static
 * fields act as global state that survives scene loads: GamePlayScript writes the level,
 * checkpoint, fuel and medal fields during play, and Hud writes the started flag and the speed.
 * The helpers find tagged scene objects, start an asynchronous scene load and decide when to show
 * the rate-us prompt.
 */
using UnityEngine;

public class Constant : MonoBehaviour
{
	//---------------------------//
	//  Changeable For Restrict for Channes In App
	public const bool IS_AMAZON_BUILD = false;

	public const string MOPUB_AD_UNIT_ID = "YOUR_MOPUB_AD_UNIT_ID";
	public const string PLAY_STORE_LINK = "https://play.google.com/store/apps/details?id=com.airport.aircraft.flight.simulator";

	//---------------------------//

	public const string MOPUB_AD_UNIT_ID_MORE_GAMES = "YOUR_MOPUB_MORE_GAMES_AD_UNIT_ID";
	
	/// <summary>
	/// While true, reaching the last checkpoint does not end the level in
	/// GamePlayScript.checkPointHasBeenAcheieved; it only sets IS_ALL_POINT_ACHIVED.
	/// </summary>
	public static bool IS_LANDING_IS_FINAL_POINT = true;
	public static bool IS_LEVEL_FINISH = false;
	/// <summary>
	/// Set true once the fuel timer passes the level time, which also stops further fuel-bar
	/// updates; GamePlayScript.Start resets it for each level.
	/// </summary>
	public static bool IS_OUT_OF_FUEL = false;
	/*
	 * Constants are declared as public constants in Constant class
	 */
	
	public const string DAY_IDENTIFIER = "day";
	public const string NIGHT_IDENTIFIER = "night";
	public const string INSTRUCTIONS_IDENTIFIER = "instruction";
	
	/// <summary>
	/// GamePlayScript.Start compares this with INSTRUCTIONS_IDENTIFIER and, for the instruction
	/// episode, skips both the ground and the air start setup.
	/// </summary>
	public static string CURRENT_EPISODE_IDENTIFIER = DAY_IDENTIFIER;
	
	/*********************************************************/


	/*
	 * These are the cargo plane EP_1
	 */
	public const string Cargo_Plane_01 = "Cargo_Plane01";

	/*
	 * These are the cargo plane EP_2
	 */
	public const string Cargo_Plane_02 = "Cargo_Plane02";

	/*
	 * These are the cargo plane EP_3
	 */
	public const string Cargo_Plane_03 = "Cargo_Plane03";
	
	public const string BOEING_A30_AIRCRAFT_IDENTIFIER = "A30a";
	public const string BOEING_AIRCRAFT_IDENTIFIER = "Boeing_747b";
	public const string AIRCRAFT_380 = "A380";
	public const string F18_AIRCRAFT_IDENTIFIER = "F18";
	public const string F22_AIRCRAFT_IDENTIFIER = "F22";
	
	/// <summary>
	/// GamePlayScript.instantiateAircraft overwrites this by mode and builds the Resources path
	/// from it, e.g. Cargo_Plane_02 gives "Aircrafts/Cargo_Plane02".
	/// </summary>
	public static string CURRENT_AIRCRAFT_IDENTIFIER = BOEING_AIRCRAFT_IDENTIFIER;
	
	public const string DAY_SCENE_IDENTIFIER = "cargo_evening";
	public const  string NIGHT_SCENE_IDENTIFIER = "Flight_Simiulator_Night";
	/*********************************************************/
	
	public const int EASY_IDENTIFIER = 1;
	/// <summary>
	/// The values 1 to 3 also act as episode numbers: they pick the cargo plane and are compared
	/// with GAME_MAX_EP and the highest unlocked episode.
	/// </summary>
	public const int MEDIUM_IDENTIFIER = 2;
	public const int HARD_IDENTIFIER = 3;
	public const int GAME_MAX_LEVEL = 6;
	public const int GAME_MAX_EP = 3;
	
	public static int CURRENT_MODE_IDENTIFIER = EASY_IDENTIFIER;
	
	public const int GAME_STATE_NORMAL = 1;
	public const int GAME_STATE_LEVELS = 2;
	public const int GAME_STATE_MODES = 3;
	
	public static int MAX_LEVELS = 20;
	public static int CURRENT_LEVEL = 1;
	public static int GAME_STATE = GAME_STATE_NORMAL;
	
	/*
	 * Medal Constants 
	 */
	public const int MEDAL_GOLD_IDENTIFIER = 1;
	public const int MEDAL_SILVER_IDENTIFIER = 2;
	public const int MEDAL_BRONZE_IDENTIFIER = 3;
	public const string MEDAL_GOLD_PREFAB = "medal_gold";
	public const string MEDAL_SILVER_PREFAB = "medal_silver";
	public const string MEDAL_BRONZE_PREFAB = "medal_bronze";

	/// <summary>
	/// These compare time used as a percent of the level's limit, so lower is better. With a 200 s
	/// limit, 140 s is 70 percent and earns gold, 160 s is 80 percent and earns silver, 190 s earns
	/// bronze, and more than 200 s earns nothing.
	/// </summary>
	public const int PERCENT_FOR_GOLD = 75;
	public const int PERCENT_FOR_SILVER = 85;
	public const int PERCENT_FOR_BRONZE = 100;

	/// <summary>
	/// 0 means no medal; calculateMedal overwrites it only when the percent is at most 100, and
	/// otherwise the earlier value stays.
	/// </summary>
	public static int CURRENT_MEDAL = 0;

	public static bool IS_ALL_POINT_ACHIVED = false;
	
	
	public static float AIRCRAFT_DEFAULT_HORIZONTAL_ROTATION_SENSITIVITY = 13.5f;
	public static float AIRCRAFT_DEFAULT_VERTICAL_ROTATION_SENSITIVITY = 13.5f;
	public static float AIRCRAFT_DEFAULT_ROTATION_SENSITIVITY_FACTOR = 3.5f;
	public static float AIRCRAFT_ROTATION_SENSITIVITY_FACTOR = AIRCRAFT_DEFAULT_ROTATION_SENSITIVITY_FACTOR;
	/*
	 * Aircraft Initail Throttle is actually speed
	 */
	public static float AIRCRAFT_INITIAL_SPEED = 0f;
	/// <summary>
	/// Set true by Hud.Awake, GamePlayScript.instantiateLevel and the race and close buttons;
	/// GamePlayScript counts flight time only while it is true.
	/// </summary>
	public static bool AIRCRAFT_STARTED = false;


	/// <summary>
	/// Acts as the current target speed. instantiateAircraft sets it to 800, an airborne start
	/// begins at half of it, and Hud's throttle slider replaces it with 1250 (550 during the
	/// tutorial) times the slider value.
	/// </summary>
	public static float AIRCRAFT_MAX_SPEED = 2000f;

	/*
	 * This is the lower limit of the aircraft at which it starts to stall!
	 * Aircraft is currently stalling at speed of 400
	 */
	
	public const int SPEED_LIMIT_TO_FLY = 400;
	
	
	public static float AIRCRAFT_MINIMUM_SPEED_TO_STALL = 0f;
	
	/*
	 * This is the speed value to decrease or increase speed of acircraft to accelerate or descelerate respectively.
	 */
	public static float ACCELERATION_FACTOR = 50.0f;
	public static float DECELERATION_FACTOR = 65.0f;
	public static float GROUND_ACCELERATION_FACTOR = 100.0f;
	public static float BREAK_FACTOR = 150.0f;
	
	public const float STALL_TIME = 1.5f;
	
	/// <summary>
	/// instantiateLevel sets the total to the level prefab's child count minus one, so 8 children
	/// give 7 checkpoints; the achieved count restarts at 0 each level.
	/// </summary>
	public static int TOTAL_CHECKPOINTS_IN_CURRENT_LEVEL = 0;
	public static int NUMBER_OF_CHECKPOINTS_ACHIEVED = 0;
	
	/*
	 * Instructions shown in level.
	 * Value shown depends on the state of game
	 */
	public static string INSTRUCTION_clearedForTakeOff = "You are cleared for takeoff";
	/// <summary>
	/// These texts are non-const static fields, so any script can replace them at run time.
	/// </summary>
	public static string INSTRUCTION_readyToTakeControls = "Ready to take controls";
	public static string INSTRUCTION_achieveCheckPoints = "Follow the radar and achieve checkpoints along the path";
	public static string INSTRUCTION_TutorialFinished = "Reduce speed and altitude to land and end this tutorial";
	
	
	public static string INSTRUCTION_instrumentTutorialIntro = "This tutorial will guide you about Head-Up-Display and Flight Information";
	public static string INSTRUCTION_instrumentTutorialFuelInfo = "On upper left of your screen you can see fuel you are left with for current flight";
	public static string INSTRUCTION_instrumentTutorialSpeedInfo = "This display shows you, your current flying speed (knot)";
	public static string INSTRUCTION_instrumentTutorialRadarInfo = "Radar will guide you to actual target. Remember your position is always center of radar";
	public static string INSTRUCTION_instrumentTutorialAltitudeMeter = "This display will guide you about your current altitude above sea level";
	
	public static string INSTRUCTION_ControlTutorialIntro = "This tutorial will help you understand engine and gear controls";
	public static string INSTRUCTION_ControlTutorialThrottle = "Throttle controls the engine power. Try to change the throttle by dragging.";
	public static string INSTRUCTION_ControlTutorialBreak = "Apply Breaks using this Control. Remember! Below 300kn aircraft could stall";
	public static string INSTRUCTION_ControlTutorialLandingGear = "Use this button to open/close landing gears. Status is indicated by Red and Green lights";
	public static string INSTRUCTION_ControlTutorialCamera = "With the camera control you can switch between view modes";
	public static string INSTRUCTION_ControlTutorialAircraft = "Tilt your device to control aircraft flight";
	
	public static string INSTRUCTION_FlightTutorialIntro = "This tutorial will help you understand Aircraft flight";
	public static string INSTRUCTION_FlightTutorialUp = "Tilt your device UP to increase aircraft altitude...";
	public static string INSTRUCTION_FlightTutorialDown = "Tilt your device down to decrease aircraft altitude...";
	public static string INSTRUCTION_FlightTutorialRight = "Tilt your device Right to turn aircraft to Right...";
	public static string INSTRUCTION_FlightTutorialLeft = "Tilt your device Left to turn aircraft to Left...";
	
	public static string INSTRUCTION_TakeOffTutorialIntro = "This tutorial will help you understand how to takeoff Aircraft";
	public static string INSTRUCTION_TakeOffTutorialThrottle = "Increase to full power";
	public static string INSTRUCTION_TakeOffTutorialStartButton = "Press the start Button";
	public static string INSTRUCTION_TakeOffTutorialCheckPointAchieved = "You have achieved checkpoint... Good Job!";
	public static string INSTRUCTION_TakeOffTutorialCloseLandingGears = "Perfect Takeoff!! Close the Landing gears";

	//Landing instructions
	public static string INTRUCTION_LANDING =  "Good job pilot! Collect waypoints and land at the airport with the yellow arrow indication";

	void Start ()
	{
	}
	
	
	void Update ()
	{
	}
	
	
	/// <summary>
	/// Both finders need an active object with the tag; FindGameObjectWithTag returns null
	/// otherwise, and calling GetComponent on that null then throws.
	/// </summary>
	public static InstructionPanelScript getInstructionPanelBehaviour ()
	{
		return GameObject.FindGameObjectWithTag ("InstructionPanelLabel").GetComponent<InstructionPanelScript> ();
	}
	
	public static MoveAirPlane getMoveAirPlaneBehaviour ()
	{
		return GameObject.FindGameObjectWithTag ("aircraft").GetComponent<MoveAirPlane> ();
	}
	
	/// <summary>
	/// LoadLevelAsync returns at once and the scene switches later, so code after this call still
	/// runs in the current scene.
	/// </summary>
	public static void loadScene (string sceneName)
	{
		Application.LoadLevelAsync (sceneName);
	}

	/// <summary>
	/// Shows the prompt when the completed-level count is a multiple of 3 and the player has not
	/// rated, e.g. after 3 or 6 levels but not after 7; a count of 0 also passes.
	/// </summary>
	public static void DisplayRateUsDialog(){

		if ((PlayerPrefManager.NumberOfLevelCompletedSoFar ()) % 3 == 0 && !UserPrefs.isRatesUS) {
			Instantiate (Resources.Load ("SubMenusNew/LevelRateUs"));
		}
	}
}
