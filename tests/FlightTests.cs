/*
 * Flight tests: `StartLevel` takes a level and an optional rank, `Pilot` drives throttle, tilt and
 * touchdown, and `TakeOff` and `Land` wrap whole phases. Together they check level start-up, climb
 * limits, landing results with medals and unlocks, crashes and fuel running out. Results are read
 * from the static Constant, PlayerPrefManager and MoveAirPlane state and from which menus are
 * shown.
 */
using UnityEngine;
using Xunit;

public class LevelStartTests : World
{
	[Fact]
	public void LevelStartsTheRanksAircraftWithCheckpointsFuelAndTheTakeOffInstruction ()
	{
		// Level 3 at rank 2 spawns the rank's second cargo plane, with two checkpoints mirrored as
		// two radar children and a full fuel bar of 150.
		GameObject aircraft = StartLevel (3, 2);
		Assert.Equal ("Cargo_Plane02(Clone)", aircraft.name);
		Assert.Equal (-7552.94f, aircraft.transform.position.x, 2);
		Assert.Equal (340.4f, aircraft.transform.eulerAngles.y, 1);
		Assert.Equal (2, Constant.TOTAL_CHECKPOINTS_IN_CURRENT_LEVEL);
		Assert.Equal (2, GameObject.FindWithTag ("radar").transform.childCount);
		Assert.Equal (150f, GameObject.FindWithTag ("fuelFiller").transform.localScale.x);
		Assert.True (Shown ("readyLabel"));
		// The ready label hides after about three seconds, and then the take-off instruction is
		// shown with the panel at y = 306.
		Engine.Run (3.1f);
		Assert.False (Shown ("readyLabel"));
		Assert.Equal (Constant.INSTRUCTION_clearedForTakeOff, Label ("InstructionLabel"));
		Assert.Equal (306f, GameObject.FindWithTag ("InstructionPanel").transform.localPosition.y);
		Assert.Equal (ControlTutorialScript.TutorialState.RESET, GameObject.FindWithTag ("HUD").GetComponent<ControlTutorialScript> ().currentState);
	}

	[Fact]
	public void LevelOutsideOneToTwentyHasNoTimeAndKeepsTheLastStart ()
	{
		Vector3 five = LevelManagerScript.aircraftPositionForLevel (5);
		// Level 21 falls outside the table, so it reuses level 5's start position and gets a time
		// of 0.
		Assert.Equal (five, LevelManagerScript.aircraftPositionForLevel (21));
		Assert.Equal (0f, LevelManagerScript.timeForLevel (21));
		Assert.Equal (260f, LevelManagerScript.timeForLevel (6));
		Assert.True (UserPrefs.isTutorialCompleted);
		// Asking whether level 2 starts in the air also clears isTutorialCompleted, as the next
		// assertion shows.
		Assert.False (LevelManagerScript.shouldStartAircraftFromAir (2));
		Assert.False (UserPrefs.isTutorialCompleted);
		Constant.CURRENT_EPISODE_IDENTIFIER = Constant.INSTRUCTIONS_IDENTIFIER;
		// The practice episode gives a time of 10000000 in place of level 6's 260.
		Assert.Equal (10000000f, LevelManagerScript.timeForLevel (6));
	}
}

public class FlightTests : World
{
	[Fact]
	public void ThrottleRollsTheAircraftTiltTakesItUpAndTheGearRisesAboveForty ()
	{
		GameObject aircraft = StartLevel (3);
		MoveAirPlane plane = aircraft.GetComponent<MoveAirPlane> ();
		Pilot.Throttle (0.5f);
		Engine.Run (1f);
		// Half throttle gives a maximum of 625. The HUD test's 0.4 gives 500, so both match 1250
		// times the throttle.
		Assert.Equal (625f, Constant.AIRCRAFT_MAX_SPEED);
		Assert.Equal (98f, MoveAirPlane.speed);
		Assert.Equal (1, GroundTrigger.triggered);
		Pilot.TiltUp ();
		Engine.Run (4f);
		Assert.False (MoveAirPlane.IsOnGround);
		// GroundTrigger counts 1 while the wheels touch the runway and 0 once airborne.
		Assert.Equal (0, GroundTrigger.triggered);
		Engine.Run (5f);
		Assert.Equal (625f, MoveAirPlane.speed);
		Assert.True (Hud.currentAltitude > 40f);
		// Above 40 of altitude the gear has retracted by itself.
		Assert.False (plane.isLandingGearDown);
		Assert.Equal ((Hud.currentAltitude * 10f).ToString ("F2") + " m", Label ("heightLbl"));
		// Nose-up input stops at the pitch window's edge, 30 degrees up.
		Assert.InRange (aircraft.transform.eulerAngles.x, 329f, 330f);
		Input.acceleration = new Vector3 (0.5f, 0, 0);
		Engine.Run (2f);
		// A sideways tilt of 0.5 banks the aircraft and turns its heading, so both angles leave
		// zero and wrap below 360.
		Assert.InRange (aircraft.transform.eulerAngles.z, 270f, 359f);
		Assert.InRange (aircraft.transform.eulerAngles.y, 271f, 359f);
		// Tilted sideways only, there is no pitch input, so the nose eases back toward level.
		Assert.InRange (aircraft.transform.eulerAngles.x, 345f, 360f);
	}

	[Theory]
	[InlineData (0f, Constant.MEDAL_GOLD_IDENTIFIER)]
	[InlineData (230f, Constant.MEDAL_SILVER_IDENTIFIER)]
	[InlineData (270f, Constant.MEDAL_BRONZE_IDENTIFIER)]
	public void LandingShowsTheCompleteMenuWithTheMedalForTheFuelUsedAndOpensTheNextLevel (float idle, int medal)
	{
		GameObject aircraft = StartLevel (1);
		// Idling burns fuel before take-off, so 0 s earns gold, 230 s silver and 270 s bronze. The
		// medal is stored under key Medal_1_1.
		Engine.Run (idle);
		TakeOff ();
		Land (aircraft);
		Assert.True (Shown ("MissionCompleteMenu"));
		Assert.Equal (medal, Constant.CURRENT_MEDAL);
		Assert.Equal (medal, PlayerPrefs.GetInt ("Medal_1_1", 0));
		Assert.Equal (2, PlayerPrefManager.GetLevelNumber ());
		// The complete menu freezes time, and picking level 2 from the mission menu still works
		// while frozen.
		Assert.Equal (0f, Time.timeScale);
		Open ("Menus_New/MissionSelectionMenu");
		Click ("levelBtn_2");
		Assert.Equal (2, Constant.CURRENT_LEVEL);
	}

	[Theory]
	[InlineData (1, "squadronBadge", "FlightSim_Android_2nd_Episode_Unlocked")]
	[InlineData (2, "comanderBadge", "FlightSim_Android_3rd_Episode_Unlocked")]
	public void TheTopRanksLastLevelOpensTheNextRankWithItsBadge (int rank, string badge, string analyticsEvent)
	{
		// Ranks are unlocked up to the one under test, and levels up to the last, so that the last
		// level can be started.
		for (int i = 1; i < rank; i++)
			PlayerPrefManager.UnlockNextEP ();
		for (int i = 1; i < Constant.GAME_MAX_LEVEL; i++)
			PlayerPrefManager.UnlockNextLevel ();
		GameObject aircraft = StartLevel (Constant.GAME_MAX_LEVEL, rank);
		TakeOff ();
		Land (aircraft);
		// Finishing the last level moves the episode up one rank and resets the level number to 1.
		// It also shows the rank's badge and logs its analytics event.
		Assert.Equal (rank + 1, PlayerPrefManager.GetMaxEP ());
		Assert.Equal (1, PlayerPrefManager.GetLevelNumber ());
		Assert.NotNull (GameObject.FindGameObjectWithTag (badge));
		Assert.Contains (analyticsEvent, GA.API.Design.events);
	}

	[Fact]
	public void TouchingTheRunwayAboveLandingSpeedEndsNothing ()
	{
		GameObject aircraft = StartLevel (3);
		TakeOff ();
		// A touchdown straight after take-off comes in above landing speed, so the level neither
		// finishes nor fails.
		Pilot.TouchDown (aircraft);
		Engine.Run (3f);
		Assert.False (Constant.IS_LEVEL_FINISH);
		Assert.False (Shown ("MissionCompleteMenu"));
	}

	/// <summary>
	/// Builds a hit from the aircraft's collider against the named object's collider, with one
	/// contact point. This is the shape the collision handler reads.
	/// </summary>
	static Collision Hit (GameObject aircraft, string other)
	{
		ContactPoint contact = new ContactPoint { thisCollider = aircraft.GetComponent<Collider> () };
		return new Collision { collider = GameObject.Find (other).GetComponent<Collider> (), contacts = new[] { contact } };
	}

	[Fact]
	public void CrashIntoTheWaterBurnsAndShowsTheFailMenuAfterThreeSeconds ()
	{
		GameObject aircraft = StartLevel (3);
		TakeOff ();
		aircraft.SendMessage ("OnCollisionEnter", Hit (aircraft, "Water"));
		Engine.Run (0.5f);
		// Fire shows at once, but the fail menu waits until about three seconds have passed.
		Assert.True (aircraft.GetComponent<MoveAirPlane> ().Fire.activeSelf);
		Assert.False (Shown ("Misc"));
		Assert.False (Shown ("MissionFailedMenu"));
		Engine.Run (2.6f);
		Assert.True (Shown ("MissionFailedMenu"));
		// A failed level does not advance the level number.
		Assert.Equal (1, PlayerPrefManager.GetLevelNumber ());
	}

	[Fact]
	public void CollisionAfterTouchDownDoesNotTurnTheLandingIntoACrash ()
	{
		GameObject aircraft = StartLevel (3);
		TakeOff ();
		Pilot.Descend ();
		Pilot.TouchDown (aircraft);
		Engine.Run (0.5f);
		// A terrain hit half a second after a proper touchdown still ends in the complete menu.
		aircraft.SendMessage ("OnCollisionEnter", Hit (aircraft, "Terrain"));
		Engine.Run (4f);
		Assert.True (Shown ("MissionCompleteMenu"));
		Assert.False (Shown ("MissionFailedMenu"));
	}

	[Fact]
	public void OutOfFuelTheBarEmptiesTheNoticeShowsAndTheAircraftSinks ()
	{
		GameObject aircraft = StartLevel (3);
		TakeOff ();
		// The take-off alone has already burned a little of the 150 bar.
		Assert.InRange (GameObject.FindWithTag ("fuelFiller").transform.localScale.x, 146f, 148f);
		Engine.Run (296f);
		Assert.True (Constant.IS_OUT_OF_FUEL);
		Assert.Equal ("Out Of Fuel", GameObject.Find ("Out_Fuel").GetComponent<TextMesh> ().text);
		Assert.InRange (GameObject.FindWithTag ("fuelFiller").transform.localScale.x, -1f, 1f);
		float height = aircraft.transform.position.y;
		Engine.Step (10);
		// Out of fuel, the aircraft drops exactly 1 per step, so ten steps lower it by 10.
		Assert.Equal (height - 10f, aircraft.transform.position.y, 2);
	}
}
