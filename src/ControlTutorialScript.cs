/*
 * Runs a timed, step-by-step flight tutorial in which most states switch one on-screen instruction
 * object off and the next on, and log a design event. FixedUpdate polls the plane's static flags
 * (MoveAirPlane.IsOnGround, MoveAirPlane.speed) and elapsed time, then requests the next state
 * through SetState, which applies it 1.5 s later in a coroutine. RESET, THROTTLE and END have no
 * case in ChangeState. No check here moves into THROTTLE, TAKEOFF, LAND or DONE, so those must be
 * requested through SetState or by setting currentState.
 */
using UnityEngine;
using System.Collections;

public class ControlTutorialScript : MonoBehaviour {
	public GameObject throttleControl;
	public GameObject takeOffControl;
	public GameObject checkpointsControl;
	public GameObject landingControl;
	public GameObject radarControl;

	public enum TutorialState
	{
		WELCOME,
		THROTTLE,
		TAKEOFF,
		CHECKPOINTS,
		FLYING,
		LAND,
		SPEEDSLOW,
		DONE,
		RADAROFF,
		RESET,
		END,
		/// <summary>
		/// INTRO shares WELCOME's value, so switching on either name runs the WELCOME case.
		/// </summary>
		INTRO = WELCOME
	}

	public TutorialState currentState;
	TutorialState previousState;
	/// <summary>
	/// Holds Time.time from Start and from entry to WELCOME, TAKEOFF and FLYING; the timed checks
	/// in FixedUpdate measure from it.
	/// </summary>
	float time;
	bool ignoreChange;
	public bool isWelcome = true;
    public static bool isThrottleStepCompleted = false;
    

    public static bool isTutorialPlaying= false;
    public static bool isInTutorial = false;
    

	void OnEnable()
	{
		// No ChangeState case handles RESET, so entering it toggles no control. It only arms the
		// welcome check in FixedUpdate. A change still waiting when the object was disabled is gone,
		// so the next one may be queued.
		ignoreChange = false;
		currentState = TutorialState.RESET;
		ChangeState();

	}
	void OnDisable()
	{
        
	}

	void Start () 
	{
        currentState = TutorialState.RESET;
		ChangeState();

		time = Time.time;
	}

	void FixedUpdate ()
	{
		// The welcome shows only while the saved completion flag is false. If Start ran at 2.0 s,
		// the first physics step after 3.5 s enters WELCOME directly, without the SetState delay.
		if(UserPrefs.isTutorialCompleted == false && currentState == TutorialState.RESET && Time.time > time + 1.5f)
		{
			currentState = TutorialState.WELCOME;
			ChangeState();
			isWelcome = false;
		}
		else if(currentState == TutorialState.TAKEOFF && MoveAirPlane.IsOnGround == false )
		{
			SetState(TutorialState.CHECKPOINTS);
		}
		else if(currentState == TutorialState.CHECKPOINTS && Time.time > time + 10f)
		{
			SetState(TutorialState.FLYING);

		}
		else if(currentState == TutorialState.LAND && MoveAirPlane.speed <= 450f)
		{
			SetState(TutorialState.SPEEDSLOW);
		}
		else if(currentState == TutorialState.FLYING && Time.time > time + 5f)
		{
			SetState(TutorialState.RADAROFF);
		}
	}

	public void SetState(TutorialState state)
	{
		// The old state stays current during the wait, so its check keeps asking; only the first
		// request is queued.
		if(ignoreChange)
			return;
		ignoreChange = true;
		StartCoroutine(DelayBeforeChangingState(state));
	}

	IEnumerator DelayBeforeChangingState(TutorialState state)
	{
		yield return new WaitForSeconds(1.5f);
		ignoreChange = false;

		// previousState records the state at the moment the change is applied, not when it was
		// requested.
		previousState = currentState;
		currentState = state;
		ChangeState();
	}

	void ChangeState()
	{
		switch(currentState)
		{
		case TutorialState.WELCOME:
			isTutorialPlaying = true;
			isInTutorial = true;
			// The tutorial is marked complete as soon as the welcome starts, so the RESET check in
			// FixedUpdate won't replay it after a reload.
			UserPrefs.isTutorialCompleted = true;
			UserPrefs.Save();

			time = Time.time;

			throttleControl.SetActive(true);
            GAManager.Instance.LogDesignEvent("Tutorial:Started");
			break;
		case TutorialState.TAKEOFF:
			time = Time.time;
			throttleControl.SetActive(false);
			takeOffControl.SetActive(true);
			GAManager.Instance.LogDesignEvent("Tutorial:TakeOff");
			break;
		case TutorialState.CHECKPOINTS:
			takeOffControl.SetActive(false);
			checkpointsControl.SetActive(true);
			GAManager.Instance.LogDesignEvent("Tutorial:Checkpoint");
			break;
        case TutorialState.FLYING:
            checkpointsControl.SetActive (false);
            radarControl.SetActive (true);
            time = Time.time;
            GAManager.Instance.LogDesignEvent("Tutorial:Flying");
                break;

        case TutorialState.RADAROFF:
            radarControl.SetActive(false);
            GAManager.Instance.LogDesignEvent("Tutorial:Radar");
			break;
		case TutorialState.LAND:
			landingControl.SetActive(true);
            GAManager.Instance.LogDesignEvent("Tutorial:LandingInitiated");
			break;
		case TutorialState.SPEEDSLOW:
			landingControl.SetActive(false);
            GAManager.Instance.LogDesignEvent("Tutorial:SpeedSlowed");
			break;
		case TutorialState.DONE:
			landingControl.SetActive(false);
            GAManager.Instance.LogDesignEvent("Tutorial:Completed");
			break;
		}

	}
}
