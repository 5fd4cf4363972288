/*
 * Tests for the in-level HUD, the pause and end menus, the tutorial, the typing instruction panel
 * and checkpoints. Most start a level with `StartLevel` and drive it through `Click`, `Pilot` and
 * `Engine` time. They check labels, sprites, static Constant flags, loaded scene names and
 * Time.timeScale.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : World
{
	[Fact]
	public void HudShowsSpeedAndRunwayAltitudeAndItsButtonsWork ()
	{
		MoveAirPlane plane = StartLevel (3).GetComponent<MoveAirPlane> ();
		Pilot.Throttle (0.4f);
		Engine.Run (1f);
		Assert.Equal (500f, Constant.AIRCRAFT_MAX_SPEED);
		// The speed label shows the rounded speed with " mph", and the height label shows the
		// altitude to two decimals.
		Assert.Equal (Mathf.Round (MoveAirPlane.speed) + " mph", Label ("speedLbl"));
		Assert.Equal (Hud.currentAltitude.ToString ("F2") + " m", Label ("heightLbl"));
		Click ("landingGear");
		Assert.Equal ("Landing_Gear_Dn_Position", Sprite ("landingGear"));
		Click ("BrakeBtn");
		// The brake button toggles the brake on each click. The btn_brake press sets it directly.
		Assert.True (plane.isBreak);
		Assert.Equal ("BrakeUp", Sprite ("BrakeBtn"));
		float rolling = MoveAirPlane.speed;
		Engine.Run (1f);
		Assert.True (MoveAirPlane.speed < rolling);
		Click ("BrakeBtn");
		Assert.False (plane.isBreak);
		GameObject.Find ("btn_brake").SendMessage ("OnPress", true);
		Assert.True (plane.isBreak);
		Click ("cameraBtn");
		// One click switches from the initial camera to camera 1, the cockpit.
		Assert.Equal (1, SwitchCameras.currentCamera);
		Assert.True (Shown ("CockpitCamera"));
		Assert.False (Shown ("InitialCamera"));
		Click ("pauseBtn");
		Assert.True (Shown ("MissionPauseMenu(Clone)"));
		// Pausing removes the HUD and freezes time.
		Assert.False (GameObject.FindWithTag ("HUD"));
		Assert.Equal (0f, Time.timeScale);
	}

	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	public void GearButtonInTheAirRaisesAndLowersTheGear (int rank)
	{
		StartLevel (3, rank);
		TakeOff ();
		// Right after take-off the gear is down, so the first click raises it.
		Click ("landingGear");
		Assert.Equal ("Landing_Gear_Up_Position", Sprite ("landingGear"));
		Engine.Run (15f);
		Click ("landingGear");
		Assert.Equal ("Landing_Gear_Dn_Position", Sprite ("landingGear"));
		Engine.Run (10f);
		// Ten seconds after lowering, every gear part is back at zero rotation.
		Assert.Equal (0f, GameObject.Find ("LandingGear_Front").transform.localEulerAngles.x);
		Assert.Equal (new Vector3 (0, 0, 0), GameObject.Find ("LandingGear_Back_Left").transform.localEulerAngles);
	}
}

public class EndMenuTests : World
{
	[Fact]
	public void ResumeClosesThePauseMenuAndRestartsTheClock ()
	{
		StartLevel (3);
		Click ("pauseBtn");
		Click ("resumeBtn");
		Assert.False (Shown ("MissionPauseMenu(Clone)"));
		Assert.True (GameObject.FindWithTag ("HUD"));
		// Resume brings back the HUD and sets the clock back to normal speed.
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void NextLoadsTheFollowingLevelAndRestartLoadsItAgain ()
	{
		GameObject first = StartLevel (1);
		TakeOff ();
		Land (first);
		Click ("nextBtn");
		Assert.False (Shown ("MissionCompleteMenu"));
		Engine.Run (1.1f);
		GameObject second = GameObject.FindGameObjectWithTag ("aircraft");
		Assert.Equal (2, Constant.CURRENT_LEVEL);
		Assert.Equal (-9831.26f, second.transform.position.x, 2);
		// The aircraft is moved away so the restart can be seen putting it back at level 2's
		// start.
		second.transform.position = new Vector3 (0, 0, 0);
		Click ("pauseBtn");
		Click ("restartBtn");
		Engine.Run (1.1f);
		Assert.Equal (2, Constant.CURRENT_LEVEL);
		Assert.Equal (-9831.26f, GameObject.FindGameObjectWithTag ("aircraft").transform.position.x, 2);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void NextOnTheLastLevelLeavesForTheMenusAndRestartsTheClock ()
	{
		GameObject last = StartLevel (Constant.MAX_LEVELS);
		TakeOff ();
		Land (last);
		Click ("nextBtn");
		// Next on the last level loads the menus scene in place of a level, with time running
		// again.
		Assert.Equal ("MenusScene", Application.loadedLevelName);
		Assert.Equal (1f, Time.timeScale);
	}

	[Theory]
	[InlineData ("levelsBtn", "MenuScene")]
	[InlineData ("homeBtn", "MenusScene")]
	public void LevelsAndHomeLeaveForTheMenus (string button, string scene)
	{
		StartLevel (3);
		Click ("pauseBtn");
		Click (button);
		Assert.Equal (scene, Application.loadedLevelName);
		Assert.False (GameObject.FindGameObjectWithTag ("aircraft"));
		Assert.Equal (1f, Time.timeScale);
	}
}

public class TutorialTests : World
{
	[Fact]
	public void TutorialWelcomesThenFollowsThrottleLiftOffAndFlight ()
	{
		StartLevel (1);
		ControlTutorialScript tutorial = GameObject.FindWithTag ("HUD").GetComponent<ControlTutorialScript> ();
		Engine.Run (1.6f);
		Assert.Equal (ControlTutorialScript.TutorialState.WELCOME, tutorial.currentState);
		Assert.True (tutorial.throttleControl.activeSelf);
		Assert.True (UserPrefs.isTutorialCompleted);
		Pilot.Throttle (0.1f);
		Engine.Run (2f);
		// A throttle of 0.1 is not enough to leave WELCOME. A throttle of 0.5 moves the tutorial
		// on to TAKEOFF and hides the throttle hint.
		Assert.Equal (ControlTutorialScript.TutorialState.WELCOME, tutorial.currentState);
		Pilot.Throttle (0.5f);
		Engine.Run (1.6f);
		Assert.Equal (ControlTutorialScript.TutorialState.TAKEOFF, tutorial.currentState);
		Assert.False (tutorial.throttleControl.activeSelf);
		Pilot.TiltUp ();
		Engine.Run (6f);
		Assert.Equal (ControlTutorialScript.TutorialState.CHECKPOINTS, tutorial.currentState);
		Engine.Run (10f);
		Assert.Equal (ControlTutorialScript.TutorialState.FLYING, tutorial.currentState);
		Assert.True (tutorial.radarControl.activeSelf);
		Engine.Run (8f);
		Assert.Equal (ControlTutorialScript.TutorialState.RADAROFF, tutorial.currentState);
		Assert.False (tutorial.radarControl.activeSelf);
		// Each tutorial stage logs one design event, in the same order as the stages.
		Assert.Equal (new[] { "Tutorial:Started", "Tutorial:TakeOff", "Tutorial:Checkpoint", "Tutorial:Flying", "Tutorial:Radar" }, GA.API.Design.events);
	}
}

public class InstructionPanelTests : World
{
	[Fact]
	public void PanelTypesWrappedTextPausesAfterPunctuationAndShowsTagsWhole ()
	{
		GameObject panel = Scenes.Make ("InstructionPanel", null, "InstructionPanel");
		GameObject label = Scenes.Make ("InstructionLabel", panel, "InstructionPanelLabel");
		InstructionPanelScript typist = label.AddComponent<InstructionPanelScript> ();
		UILabel text = label.GetComponent<UILabel> ();
		text.font = label.AddComponent<UIFont> ();
		// A line width of 12 wraps "Welcome aboard the cargo flight" at word boundaries into three
		// lines.
		text.lineWidth = 12;
		text.text = "Welcome aboard the cargo flight";
		Engine.Run (1.5f);
		Assert.Equal ("Welcome\naboard the\ncargo flight", text.text);
		typist.displayInstruction ("Hi, you [b]go[/b]");
		List<string> shown = new List<string> ();
		for (int i = 0; i < 100; i++) {
			Engine.Step ();
			shown.Add (text.text);
		}
		Assert.Equal (306f, panel.transform.localPosition.y);
		Assert.Equal ("Hi, you [b]go[/b]", text.text);
		// The typist lingers after punctuation: frames showing "Hi," outnumber frames showing "Hi"
		// by more than three to one.
		Assert.True (shown.Count (s => s == "Hi,") > 3 * shown.Count (s => s == "Hi"));
		Assert.Contains ("Hi, you [b]", shown);
		// Markup tags appear whole: "[b]" shows in one frame, and a lone "[" never does.
		Assert.DoesNotContain ("Hi, you [", shown);
		typist.clearInstructionPanel ();
		Engine.Run (2.1f);
		Assert.Equal ("", text.text);
		// Clearing empties the label and slides the panel from 306 up to 700.
		Assert.Equal (700f, panel.transform.localPosition.y);
	}
}

public class CheckpointTests : World
{
	[Fact]
	public void EachCheckpointCountsOnceOnlyForTheAircraftAndLandingStaysTheGoal ()
	{
		Collider aircraft = StartLevel (3).GetComponent<Collider> ();
		GameObject checkpoint = GameObject.Find ("checkpoint_1");
		// A collider other than the aircraft, here the water, counts nothing.
		checkpoint.SendMessage ("OnTriggerEnter", GameObject.Find ("Water").GetComponent<Collider> ());
		Assert.Equal (0, Constant.NUMBER_OF_CHECKPOINTS_ACHIEVED);
		checkpoint.SendMessage ("OnTriggerEnter", aircraft);
		checkpoint.SendMessage ("OnTriggerEnter", aircraft);
		// A second entry by the aircraft is ignored, because the checkpoint deactivates itself
		// after the first.
		Assert.Equal (1, Constant.NUMBER_OF_CHECKPOINTS_ACHIEVED);
		Assert.False (checkpoint.activeSelf);
		GameObject.Find ("checkpoint_2").SendMessage ("OnTriggerEnter", aircraft);
		Engine.Step ();
		Assert.True (Constant.IS_ALL_POINT_ACHIVED);
		// Passing every checkpoint sets IS_ALL_POINT_ACHIVED but does not finish the level;
		// landing is still required.
		Assert.False (Constant.IS_LEVEL_FINISH);
		Assert.False (Shown ("MissionCompleteMenu(Clone)"));
	}
}
