// The start: the engine's part only. It gives the stand-in the game's scenes and prefabs, plays the
// first mission as a player would (menus, throttle, take-off, checkpoints, landing) and prints one
// line per step of what the game left behind.
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

// Turns debug logging off, so the console carries only the step lines printed below.
Debug.logEnabled = false;
// Has to run first, because LoadLevel and Instantiate below look scenes and prefabs up under the
// keys Register fills in.
Scenes.Register ();
Application.LoadLevel ("MenuScene");
Engine.Step ();

Object.Instantiate (Resources.Load ("Menus_New/MissionModeSelectionMenu"));
Engine.Step ();
// Names lists only those of lock_2 and lock_3 that exist, comma-joined.
Console.WriteLine ("rank menu: " + Shown ("ModeMenu") + ", ranks open " + PlayerPrefManager.GetMaxEP () + " of " + Constant.GAME_MAX_EP + ", locks shown: " + Names ("lock_2", "lock_3"));

Scenes.Click ("easyBtn");
Engine.Step (2);
// The lock count relies on Unity objects converting to bool: each tag from lock_1 to lock_6 that
// finds an object counts one.
Console.WriteLine ("mission menu: " + Shown ("MissionSelectionMenu") + ", title " + GameObject.Find ("title").GetComponent<UISprite> ().spriteName
	+ ", levels open " + PlayerPrefManager.GetLevelNumber () + " of 6, locks shown: " + Enumerable.Range (1, 6).Count (i => GameObject.FindGameObjectWithTag ("lock_" + i)));

Scenes.Click ("levelBtn_1");
Engine.Step (2);
// Found by the tag that Scenes.Aircraft gives every plane prefab.
GameObject aircraft = GameObject.FindGameObjectWithTag ("aircraft");
Console.WriteLine ("level " + Constant.CURRENT_LEVEL + " in scene " + Application.loadedLevelName + ": " + aircraft.name + " on the runway at " + aircraft.transform.position
	+ ", radar indicators " + GameObject.FindGameObjectWithTag ("radar").transform.childCount + ", checkpoints " + Constant.TOTAL_CHECKPOINTS_IN_CURRENT_LEVEL);

Engine.Run (3.5f);
// FindWithTag's result is tested as a bool, so a missing ready label prints hidden.
Console.WriteLine ("ready label " + (GameObject.FindWithTag ("readyLabel") ? "shown" : "hidden") + ", instruction panel: \"" + Label ("InstructionLabel") + "\", tutorial " + Tutorial ());

Pilot.Throttle (0.5f);
Engine.Run (2f);
Console.WriteLine ("throttle 0.5: " + Label ("speedLbl") + " on the runway, tutorial " + Tutorial ());

Pilot.TiltUp ();
Engine.Run (8f);
Console.WriteLine ("tilted up: took off, " + Label ("speedLbl") + ", altitude " + Label ("heightLbl") + ", landing gear " + (aircraft.GetComponent<MoveAirPlane> ().isLandingGearDown ? "down" : "up") + ", tutorial " + Tutorial ());

// Each checkpoint is handed the aircraft's own collider, as if the physics had reported a
// fly-through; CheckPointScript counts it because that object is tagged aircraft.
Collider body = aircraft.GetComponent<Collider> ();
foreach (string checkpoint in new[] { "checkpoint_1", "checkpoint_2" }) {
	GameObject.Find (checkpoint).SendMessage ("OnTriggerEnter", body);
	Engine.Run (2f);
}
Console.WriteLine ("flew through the checkpoints: " + Constant.NUMBER_OF_CHECKPOINTS_ACHIEVED + " of " + Constant.TOTAL_CHECKPOINTS_IN_CURRENT_LEVEL + ", all achieved " + Constant.IS_ALL_POINT_ACHIVED + ", fuel bar " + FuelBar ());

// Descend returns once the HUD altitude is 10 or below, or after 3000 steps if it never gets
// there.
Pilot.Descend ();
Console.WriteLine ("throttle 0.3, tilted down: " + Label ("speedLbl") + ", altitude " + Label ("heightLbl") + ", landing gear " + (aircraft.GetComponent<MoveAirPlane> ().isLandingGearDown ? "down" : "up"));

Pilot.TouchDown (aircraft);
Engine.Run (0.5f);
Console.WriteLine ("touched down on the runway: " + Label ("speedLbl") + ", altitude " + Label ("heightLbl") + ", fuel bar " + FuelBar ());

Engine.Run (2f);
// Indexed by Constant.CURRENT_MEDAL: 0 prints none, 1 gold, 2 silver, 3 bronze.
string[] medals = { "none", "gold", "silver", "bronze" };
Console.WriteLine ("landed: " + Shown ("MissionCompleteMenu") + ", medal " + medals [Constant.CURRENT_MEDAL] + ", rank 1 levels open " + PlayerPrefManager.GetLevelNumber () + " of 6");
// Groups repeats of each event name, so two of one event and one of another print as name x2,
// other x1.
Console.WriteLine ("analytics events: " + string.Join (", ", GA.API.Design.events.GroupBy (e => e).Select (g => g.Key + " x" + g.Count ())));

// Tries the name, then the tag: ModeMenu is not a name but the rank menu's tag, so Shown
// ("ModeMenu") prints MissionModeSelectionMenu shown.
static string Shown (string nameOrTag)
{
	GameObject menu = GameObject.Find (nameOrTag) ?? GameObject.FindGameObjectWithTag (nameOrTag);
	return menu ? menu.name + " shown" : nameOrTag + " not shown";
}

static string Names (params string[] names)
{
	return string.Join (", ", names.Where (n => GameObject.Find (n)));
}

static string Label (string name)
{
	return GameObject.Find (name).GetComponent<UILabel> ().text;
}

// The fuel filler's x scale to one decimal; the text takes 150 as the full bar.
static string FuelBar ()
{
	return GameObject.FindWithTag ("fuelFiller").transform.localScale.x.ToString ("F1") + " of 150";
}

static string Tutorial ()
{
	return GameObject.FindWithTag ("HUD").GetComponent<ControlTutorialScript> ().currentState.ToString ();
}
