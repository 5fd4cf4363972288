/*
 * Tests for the driving mode: `Road` builds a player vehicle with its wheels, body, effects and a
 * vehicle manager, and `DrivingHud` fills every public field of the HUD with a fresh object. The
 * tests then drive the car through speed, braking, steering, crashes, HUD readouts and a scene
 * reload. Separate fixtures cover the level page menu and the vehicle shelf.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class DrivingTests : World
{
	/// <summary>A vehicle on the road at the start line, as the driving scene holds it.</summary>
	static CarMovement Road ()
	{
		GameObject player = Scenes.Make ("Player", null, "Player");
		player.transform.position = new Vector3 (0, 0, GameConstants.GameVariable.STARTING_POSITION_Z);
		player.AddComponent<Rigidbody> ();
		player.AddComponent<TalteVan.WheelControllerGeneric> ();
		// Only wheel_1 is expected to be visible after start-up; wheel_2 is made but stays hidden.
		player.AddComponent<BikerManager> ().wheels = new[] { Scenes.Make ("wheel_1", player), Scenes.Make ("wheel_2", player) };
		player.AddComponent<PowerControler> ().BoostEffect = Scenes.Make ("BoostEffect", player);
		Scenes.Make ("Container", player, "Container");
		GameObject body = Scenes.Make ("Body", player, "vehicle_body");
		body.AddComponent<Renderer> ();
		body.AddComponent<TruckBodyControl> ();
		Scenes.Make ("VehicleManager", null, "VehicleManager").AddComponent<VehicleManager> ().CargoPlane01 = new[] { new Texture () };
		CarMovement car = player.AddComponent<CarMovement> ();
		car.vehicleShadow = Scenes.Make ("Shadow", player);
		car.Smoke = Scenes.Make ("Smoke", player);
		Engine.Step ();
		return car;
	}

	[Fact]
	public void CarDrivesAcceleratesBrakesAndSteersWithinItsLanes ()
	{
		CarMovement car = Road ();
		Assert.True (Shown ("wheel_1"));
		Assert.False (Shown ("wheel_2"));
		car.Accelerate (true);
		// Twenty seconds of full throttle reaches 80, the speed the HUD test reads as 160KM/H.
		Engine.Run (20f);
		Assert.Equal (80f, car.speed);
		Assert.True (car.transform.position.z > 0f);
		car.Brake (true);
		// The speed falls from 80 to 55 over five steps, which is 5 per step while the brake is
		// held.
		Engine.Step (5);
		Assert.Equal (55f, car.speed, 3);
		car.Brake (false);
		car.RightSteer (true);
		Engine.Run (5f);
		// Steering holds the car between about 8.5 and 9 to the right, and between -9 and -8.5 to
		// the left.
		Assert.InRange (car.transform.position.x, 8.5f, 9f);
		car.leftSteer (true);
		Engine.Run (10f);
		Assert.InRange (car.transform.position.x, -9f, -8.5f);
	}

	[Fact]
	public void CrashEndsTheRunOnceAndTheWreckStops ()
	{
		CarMovement car = Road ();
		car.Accelerate (true);
		Engine.Run (2f);
		GameObject body = GameObject.FindWithTag ("vehicle_body");
		// Sending OnCollisionEnter straight to the body stands in for a physics hit. The empty
		// Collision is enough to end the run.
		body.SendMessage ("OnCollisionEnter", new Collision ());
		Engine.Run (1f);
		Assert.True (GameConstants.IS_GAME_OVER);
		// The wreck loses its Rigidbody, so ten more steps leave z unchanged.
		Assert.Null (GameObject.Find ("Player").GetComponent<Rigidbody> ());
		Assert.Equal (0f, car.speed);
		float z = car.transform.position.z;
		Engine.Step (10);
		Assert.Equal (z, car.transform.position.z);
		// Once the game state is LOADING, IS_GAME_OVER reads false, and a second hit does not set
		// it again.
		GameManager.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
		body.SendMessage ("OnCollisionEnter", new Collision ());
		Assert.False (GameConstants.IS_GAME_OVER);
	}

	/// <summary>
	/// Each public field of HudMenuLocalize gets an object named after the field. GameObject fields
	/// receive the object itself, and any other field receives a component of the field's type
	/// added to that object.
	/// </summary>
	static HudMenuLocalize DrivingHud ()
	{
		HudMenuLocalize hud = Scenes.Make ("DrivingHud").AddComponent<HudMenuLocalize> ();
		foreach (FieldInfo field in typeof(HudMenuLocalize).GetFields ()) {
			GameObject widget = Scenes.Make (field.Name);
			field.SetValue (hud, field.FieldType == typeof(GameObject) ? widget : (object)widget.AddComponent (field.FieldType));
		}
		return hud;
	}

	[Fact]
	public void DrivingHudShowsSpeedDistanceAndScoreAndABoostRunsOut ()
	{
		CarMovement car = Road ();
		HudMenuLocalize hud = DrivingHud ();
		SmoothFollowCSharp follow = Scenes.Make ("MainCamera", null, "MainCamera").AddComponent<SmoothFollowCSharp> ();
		follow.motionBlur = follow.gameObject.AddComponent<AudioSource> ();
		car.Accelerate (true);
		Engine.Run (20f);
		float travelled = car.transform.position.z - GameConstants.GameVariable.STARTING_POSITION_Z;
		Assert.Equal ("160KM/H", hud.speed.text);
		// Distance is rounded to tenths of a kilometre. For example, 1234 m travelled gives
		// Round(12.34) = 12, and 12 / 10 shows "1.2 KM".
		Assert.Equal (Mathf.Round (travelled / 100f) / 10f + " KM", hud.distance.text);
		Assert.Equal ("" + (int)travelled, hud.LbScore.text);
		Assert.StartsWith ("MAX SPEED TIME", hud.MaxSpeedTime.text);
		Assert.True (hud.speedBonusSprite.activeSelf);
		// Forcing boost on and running five seconds checks that it runs out: the flag clears,
		// motion blur and the effect hide, and the count reads 0.
		GameConstants.IS_BOOST_MOOD = true;
		Engine.Run (5f);
		Assert.False (GameConstants.IS_BOOST_MOOD);
		Assert.False (follow.motionBlur.enabled);
		Assert.False (Shown ("BoostEffect"));
		Assert.Equal ("0", hud.boostCount.text);
		// The run ends at top speed on the wrong side of a two-way road; the next starts slow.
		GameConstants.GamePathProperties.CURRENT_WAY = GameConstants.GamePathProperties.TWO_WAY;
		car.transform.position = new Vector3 (-5f, 0, car.transform.position.z);
		Engine.Step ();
		// At x = -5 on a TWO_WAY road at top speed, the car counts as both at the speed limit and
		// on the wrong way.
		Assert.True (GameConstants.GameVariable.IS_AT_MAX_SPEED_LIMIT && GameConstants.GameVariable.IS_AT_WRONG_WAY);
		Application.LoadLevel ("Road");
		Engine.Step ();
		Road ();
		DrivingHud ();
		// After the reload the rebuilt car and HUD report zero for both timers, so nothing carries
		// over from the previous run.
		Engine.Step (2);
		Assert.Equal (0f, GameConstants.GameVariable.MAX_SPEED_TIME);
		Assert.Equal (0f, GameConstants.GameVariable.TOTAL_WRONG_WAY_TIME);
	}
}

public class LevelPagesTests : World
{
	[Fact]
	public void PagesSlideAndOnlyOpenLevelsStartTheChosenScene ()
	{
		// An unlock value of 5 opens levels 1 to 5, so lock_6 stays visible and level 6's collider
		// is disabled.
		UserPrefs.unlockLevelsArrays [0] = 5;
		GameObject menu = Scenes.Make ("LevelMenu", null, "Mode_Selection_UI");
		LevelSelectionMenuLocalize pages = menu.AddComponent<LevelSelectionMenuLocalize> ();
		pages.DrwaList = new[] { Scenes.Make ("page_1", menu), Scenes.Make ("page_2", menu) };
		for (int i = 1; i <= 20; i++) {
			// Levels 1 to 10 go on page_1 and levels 11 to 20 on page_2, because (i - 1) / 10 is 0
			// or 1.
			GameObject page = pages.DrwaList [(i - 1) / 10];
			Scenes.Make ("lock_" + i, page);
			GameObject level = Scenes.Make ("" + i, page);
			level.AddComponent<BoxCollider> ();
			level.AddComponent<LevelSelectionMenuListener> ();
		}
		Scenes.Buttons<LevelSelectionMenuListener> (menu, "btn_right", "btn_left");
		Engine.Step ();
		Assert.False (Shown ("lock_5"));
		Assert.True (Shown ("lock_6"));
		Assert.False (GameObject.Find ("6").GetComponent<BoxCollider> ().enabled);
		Assert.False (pages.DrwaList [1].activeSelf);
		Click ("btn_right");
		// Both pages stay active while sliding. After 0.5 s the first page is off and the second
		// sits at x = -25.
		Assert.True (pages.DrwaList [0].activeSelf && pages.DrwaList [1].activeSelf);
		Engine.Run (0.5f);
		Assert.False (pages.DrwaList [0].activeSelf);
		Assert.Equal (-25f, pages.DrwaList [1].transform.localPosition.x);
		Click ("btn_left");
		Engine.Run (0.5f);
		Assert.False (pages.DrwaList [1].activeSelf);
		// A locked level loads nothing, so loadedLevelName stays empty.
		Click ("6");
		Assert.Equal ("", Application.loadedLevelName);
		UserPrefs.currentVehicle = 2;
		Constant.CURRENT_EPISODE_IDENTIFIER = Constant.NIGHT_IDENTIFIER;
		Click ("5");
		Assert.Equal (5, Constant.CURRENT_LEVEL);
		// The chosen vehicle, 2, becomes the mode, and the night episode picks the night scene.
		Assert.Equal (2, Constant.CURRENT_MODE_IDENTIFIER);
		Assert.Equal (Constant.NIGHT_SCENE_IDENTIFIER, Application.loadedLevelName);
	}
}

public class VehicleShelfTests : World
{
	[Fact]
	public void ShelfStepsMoveThePanelAndTheGridReadsTheStepBack ()
	{
		GameObject panel = Scenes.Make ("Shelf", null, "ScrollPanel");
		// The panel's vertical scroll range is 2, which turns the shelf fraction into grid height.
		panel.AddComponent<UIDraggablePanel> ().scrollRange = new Vector3 (0, 2f, 0);
		GameObject grid = Scenes.Make ("Grid", panel);
		for (int i = 1; i <= 7; i++)
			Scenes.Make ("Index-" + i).AddComponent<UISprite> ();
		foreach (string button in new[] { "UpBtn", "DownBtn" })
			Scenes.Make (button).AddComponent<VehiclesShelfController> ().Grid = grid;
		Engine.Run (1.1f);
		Click ("UpBtn");
		// Up at the top stays at 0, and index 1 shows as selected.
		Assert.Equal (0f, VehiclesShelfController.ShelfDragged);
		Assert.Equal ("1_selected", Sprite ("Index-1"));
		Click ("DownBtn");
		Click ("DownBtn");
		Engine.Step ();
		// Each DownBtn click moves the shelf by 0.25. Two clicks give 0.5, which times the range
		// of 2 puts the grid at y = 1 and selects index 5.
		Assert.Equal (1f, grid.transform.position.y);
		Assert.Equal (0.5f, VehiclesShelfController.ShelfDragged);
		Assert.Equal ("1_unselected", Sprite ("Index-1"));
		Assert.Equal ("5_selected", Sprite ("Index-5"));
		Click ("DownBtn");
		Engine.Step ();
		// A third click gives 0.75 and moves the selection to index 6.
		Assert.Equal (0.75f, VehiclesShelfController.ShelfDragged);
		Assert.Equal ("6_selected", Sprite ("Index-6"));
	}
}
