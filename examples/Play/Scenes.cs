// The engine's part of the start: in plain code, the scene objects and prefabs that the scripts look
// up by name and tag, as the editor's scenes and prefabs would hold them. Art is a blank placeholder.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Builds in code every object the scripts look up by name or tag. Register only stores builder
/// delegates keyed by resource path or scene name; an object is made when its delegate runs, a
/// fresh copy each time.
/// </summary>
public static class Scenes
{
	public static GameObject Make (string name, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent.transform;
		if (tag != null)
			go.tag = tag;
		return go;
	}

	public static void Buttons<T> (GameObject menu, params string[] names) where T : Component
	{
		// Each button gets its own T; Click later finds a button by name and sends OnClick to it.
		foreach (string name in names)
			Make (name, menu).AddComponent<T> ();
	}

	static AudioClip Clip (string name)
	{
		// A named clip with no audio data.
		return new AudioClip { name = name };
	}

	static T Widget<T> (string name, GameObject parent, string tag = null) where T : Component
	{
		// Each widget carries a Hud beside its T; the T is returned so the caller can set its
		// fields.
		GameObject go = Make (name, parent, tag);
		go.AddComponent<Hud> ();
		return go.AddComponent<T> ();
	}

	/// <summary>Gives the engine every prefab and scene of the game.</summary>
	public static void Register ()
	{
		Engine.prefabs ["Menus_New/MissionModeSelectionMenu"] = () => {
			// Tagged ModeMenu, the tag Program's Shown finds the rank menu by.
			GameObject menu = Make ("MissionModeSelectionMenu", null, "ModeMenu");
			Buttons<MissionModeSelectionMenuScript> (menu, "easyBtn", "mediumBtn", "hardBtn", "practiceBtn", "homeBtn", "backBtn");
			// These two locks have no tag and are found only by name.
			Make ("lock_2", menu);
			Make ("lock_3", menu);
			return menu;
		};
		Engine.prefabs ["Menus_New/MissionSelectionMenu"] = () => {
			GameObject menu = Make ("MissionSelectionMenu", null, "MissionSelectionMenu");
			// AddComponent returns the sprite, so .gameObject is needed to put the
			// MissionSelectionMenuScript on the same title object.
			Make ("title", menu).AddComponent<UISprite> ().gameObject.AddComponent<MissionSelectionMenuScript> ();
			Buttons<MissionSelectionMenuScript> (menu, "homeBtn", "backBtn", "startBtn", "levelBtn_1", "levelBtn_2", "levelBtn_3", "levelBtn_4", "levelBtn_5", "levelBtn_6");
			// Each lock is tagged with its own name, lock_1 to lock_6, which is how Program counts
			// them.
			for (int i = 1; i <= 6; i++)
				Make ("lock_" + i, menu, "lock_" + i);
			return menu;
		};
		// Of the three end menus only the pause menu gets a tag.
		Engine.prefabs ["Menus_New/MissionCompleteMenu"] = () => EndMenu ("MissionCompleteMenu", null, "homeBtn", "nextBtn", "restartBtn", "levelsBtn");
		Engine.prefabs ["Menus_New/MissionFailedMenu"] = () => EndMenu ("MissionFailedMenu", null, "homeBtn", "restartBtn", "levelsBtn");
		Engine.prefabs ["Menus_New/MissionPauseMenu"] = () => EndMenu ("MissionPauseMenu", "MissionPauseMenu", "resumeBtn", "restartBtn", "levelsBtn", "homeBtn");
		Engine.prefabs ["SubMenusNew/LevelRateUs"] = () => {
			GameObject menu = Make ("LevelRateUs", null, "RateUsMenu");
			Buttons<RateUsDialogueScript> (menu, "laterBtn", "rateBtn");
			return menu;
		};
		Engine.prefabs ["EpisodesuccessPrefabs/squadronBadge"] = () => Badge ("squadronBadge", "ExitBttn");
		Engine.prefabs ["EpisodesuccessPrefabs/comnaderbadge"] = () => Badge ("comanderBadge", "CloseBttn");
		foreach (string plane in new[] { Constant.Cargo_Plane_01, Constant.Cargo_Plane_02, Constant.Cargo_Plane_03 }) {
			string name = plane;
			Engine.prefabs ["Aircrafts/" + name] = () => Aircraft (name);
		}
		for (int i = 1; i <= Constant.MAX_LEVELS; i++) {
			// A per-iteration copy: the lambdas run later, and capturing the shared loop variable
			// i would give every one MAX_LEVELS + 1.
			int level = i;
			Engine.prefabs ["Levels/level_" + level] = () => Level (level);
		}
		// Both menu scene names build the same scene, holding only a GameManager.
		Engine.scenes ["MenuScene"] = Engine.scenes ["MenusScene"] = () => Manager ();
		Engine.scenes [Constant.DAY_SCENE_IDENTIFIER] = Engine.scenes [Constant.NIGHT_SCENE_IDENTIFIER] = FlightScene;
	}

	static GameObject EndMenu (string name, string tag, params string[] buttons)
	{
		GameObject menu = Make (name, null, tag);
		foreach (string button in buttons) {
			GameObject go = Make (button, menu);
			// Every button gets an AudioSource next to a LevelControllerScript holding both end
			// clips.
			go.AddComponent<AudioSource> ();
			LevelControllerScript script = go.AddComponent<LevelControllerScript> ();
			script.misisonCompleteSound = Clip ("mission_complete");
			script.misisonFailSound = Clip ("mission_failed");
		}
		return menu;
	}

	static GameObject Badge (string tag, string closeButton)
	{
		// Named and tagged with the same string; its close button carries Close.
		GameObject badge = Make (tag, null, tag);
		Make (closeButton, badge).AddComponent<Close> ();
		return badge;
	}

	static GameManager Manager ()
	{
		GameManager manager = Make ("GameManager").AddComponent<GameManager> ();
		// In GameManager.SoundState order, since ChangeState plays sounds[(int)sound]: 0 click, 1
		// crash, 2 success, 3 fail.
		manager.sounds = new[] { Clip ("button_click"), Clip ("vehicle_crash"), Clip ("level_success"), Clip ("level_fail") };
		return manager;
	}

	static GameObject Aircraft (string name)
	{
		// The aircraft tag is what CheckPointScript tests and what CameraScript.setTarget and
		// Program look up.
		GameObject aircraft = Make (name, null, "aircraft");
		aircraft.AddComponent<Rigidbody> ();
		aircraft.AddComponent<AudioSource> ();
		aircraft.AddComponent<BoxCollider> ();
		aircraft.AddComponent<GroundTrigger> ();
		aircraft.AddComponent<LandingGearControllerScript> ();
		MoveAirPlane move = aircraft.AddComponent<MoveAirPlane> ();
		move.planeBody = Make ("Body", aircraft, "vehicle_body");
		move.planeBody.AddComponent<Renderer> ();
		move.Flap_left = Make ("Flap_left", aircraft, "WingFlaps");
		move.Flap_right = Make ("Flap_right", aircraft, "WingFlaps");
		move.Flap_left.AddComponent<Renderer> ();
		move.Flap_right.AddComponent<Renderer> ();
		move.Flap_tail = Make ("Flap_tail", aircraft);
		move.Trails = Make ("Trails", aircraft);
		move.Fire = Make ("Fire", aircraft);
		move.Fire.SetActive (false);
		// Each landing gear is named and tagged with the same string.
		foreach (string gear in new[] { "LandingGear_Front", "LandingGear_Back_Right", "LandingGear_Back_Left" })
			Make (gear, aircraft, gear);
		Make ("Brake", aircraft, "AircraftBrake");
		return aircraft;
	}

	/// <summary>Two checkpoints along the route and the arrow to the runway, which is not one.</summary>
	static GameObject Level (int level)
	{
		// The checkpoints are direct children of root with a CheckPointScript, which is what
		// RadarScript.createRadarIndicators counts, so a level gives two indicators and
		// LandingArrow none.
		GameObject root = Make ("level_" + level);
		for (int i = 1; i <= 2; i++) {
			GameObject checkpoint = Make ("checkpoint_" + i, root);
			checkpoint.AddComponent<BoxCollider> ();
			checkpoint.AddComponent<CheckPointScript> ();
		}
		Make ("LandingArrow", root);
		return root;
	}

	static void FlightScene ()
	{
		Manager ();
		Make ("Root").AddComponent<GamePlayScript> ();
		Make ("LevelManager", null, "LevelManager").AddComponent<LevelManagerScript> ();
		VehicleManager vehicles = Make ("VehicleManager", null, "VehicleManager").AddComponent<VehicleManager> ();
		// Three named textures per plane, such as CargoPlane01_1 to CargoPlane01_3.
		Func<string, Texture[]> textures = name => new[] { new Texture { name = name + "_1" }, new Texture { name = name + "_2" }, new Texture { name = name + "_3" } };
		vehicles.CargoPlane01 = textures ("CargoPlane01");
		vehicles.CargoPlane02 = textures ("CargoPlane02");
		vehicles.CargoPlane03 = textures ("CargoPlane03");
		GameObject initialCamera = Make ("InitialCamera", null, "InitialCamera");
		initialCamera.AddComponent<CameraScript> ();
		GameObject cockpitCamera = Make ("CockpitCamera");
		// SwitchCameras keeps only cameras[currentCamera] active, and with currentCamera 0 that is
		// the initial camera, so the cockpit one starts off.
		cockpitCamera.SetActive (false);
		Make ("CameraSwitchGameObject").AddComponent<SwitchCameras> ().cameras = new[] { initialCamera, cockpitCamera };

		// The runway lies where the level's aircraft starts.
		GameObject runway = Make ("Runway_Main", null, "Land");
		// Read when the scene is built, so Constant.CURRENT_LEVEL must already hold the chosen
		// level.
		runway.transform.position = LevelManagerScript.aircraftPositionForLevel (Constant.CURRENT_LEVEL);
		runway.AddComponent<BoxCollider> ();
		// The ground under the whole map, on layer 4, which the altitude label's ray looks for. The
		// ray starts 24.11 below the aircraft, so on the runway it reads 1.33.
		GameObject terrain = Make ("Terrain");
		terrain.layer = 4;
		// With height 2 the collider's top lies 1 above its centre, 25.44 below the runway; a ray
		// from 24.11 below the aircraft meets it after 25.44 - 24.11 = 1.33.
		terrain.transform.position = new Vector3 (0, runway.transform.position.y - 26.44f, 0);
		// Wide enough for the ray to hit it anywhere the aircraft flies.
		terrain.transform.localScale = new Vector3 (1000000f, 2f, 1000000f);
		terrain.AddComponent<BoxCollider> ();
		Make ("Water").AddComponent<BoxCollider> ();
		Make ("Misc");
		GameObject outOfFuel = Make ("Out_Fuel");
		outOfFuel.AddComponent<TextMesh> ();
		outOfFuel.AddComponent<Renderer> ();

		GameObject hud = Make ("HUD", null, "HUD");
		ControlTutorialScript tutorial = hud.AddComponent<ControlTutorialScript> ();
		tutorial.throttleControl = Make ("ThrottleTutorial", hud);
		tutorial.takeOffControl = Make ("TakeOffTutorial", hud);
		tutorial.checkpointsControl = Make ("CheckpointsTutorial", hud);
		tutorial.landingControl = Make ("LandingTutorial", hud);
		tutorial.radarControl = Make ("RadarTutorial", hud);
		// All tutorial steps start inactive.
		foreach (GameObject step in new[] { tutorial.throttleControl, tutorial.takeOffControl, tutorial.checkpointsControl, tutorial.landingControl, tutorial.radarControl })
			step.SetActive (false);
		// Pilot.Throttle finds this slider by its name, speedSlider, not by its tag.
		Widget<UISlider> ("speedSlider", hud, "HUD_ThrottleSlider");
		Widget<UILabel> ("heightLbl", hud);
		Widget<UILabel> ("speedLbl", hud);
		Widget<UISprite> ("landingGear", hud).spriteName = "Landing_Gear_Dn_Position";
		Widget<UISprite> ("BrakeBtn", hud).spriteName = "BrakeDown";
		Buttons<Hud> (hud, "btn_brake", "cameraBtn", "pauseBtn", "homeBtn");
		Make ("radar", hud, "radar").AddComponent<RadarScript> ();
		// Program's FuelBar reads this sprite's x scale.
		Make ("fuelFiller", hud, "fuelFiller").AddComponent<UISlicedSprite> ();
		Make ("readyLabel", hud, "readyLabel");

		GameObject panel = Make ("InstructionPanel", hud, "InstructionPanel");
		panel.transform.localPosition = new Vector3 (0, 700f, 0);
		GameObject label = Make ("InstructionLabel", panel, "InstructionPanelLabel");
		label.AddComponent<InstructionPanelScript> ();
		UILabel text = label.GetComponent<UILabel> ();
		text.font = label.AddComponent<UIFont> ();
		// Wrapped at 600 wide, three lines at most, with the label drawn at 20 times scale.
		text.lineWidth = 600;
		text.maxLineCount = 3;
		label.transform.localScale = new Vector3 (20f, 20f, 1f);
	}

	/// <summary>What a click on a button does: the UI kit's camera sends it OnClick.</summary>
	public static void Click (string button)
	{
		// SendMessage reaches every component on the button, so all scripts on it with an OnClick
		// run.
		GameObject.Find (button).SendMessage ("OnClick");
	}
}
