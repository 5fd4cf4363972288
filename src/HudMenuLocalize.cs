/*
 * Drives the race HUD from shared static game state. Start resets the per-run counters in
 * GameConstants. Each frame, Update reads the player's position and UserPrefs.rpmValue to build up
 * elapsed time, time above the speed limit, wrong-way time, distance and score, then writes them
 * to the labels and sliders. It also drains the boost meter while boost is on and toggles the
 * multiplier, invincibility and boost indicators. setAccelerationBtn picks which control panel to
 * show, and blinkNearMiss flashes a sprite for half a second.
 */
using UnityEngine;
using System.Collections;
using System;
using TalteVan;

public class HudMenuLocalize : MonoBehaviour 
{
    public UILabel score,time,distance,MaxSpeedTime,speed,LbScore,LbCoins,boostCount;
	public UISlider healthBar;
    float startingZPosition = -420;
	private float wrongWayDistance = 0;

	public GameObject roadBlock;
	private float startTime = 0;
	private float startMaxTime = 0;
	private float startWrongWayTime = 0;
	private bool isWrongWay =false,isRestInProcess = false;
	GameObject Player;
    public GameObject Multiplier;
    public GameObject invinsible,boost;
	public GameObject isAutoAccControll,isManualAccControll,isAutoTiltControll,isAccAndTiltAutoControll;
	public GameObject nearMissSprite;
	public GameObject speedBonusSprite;
	public GameObject brakeBtn,brakeBtn2;
    public UISlider btnBoost;
	private Vector3 brakeStartPosition;
    // Use this for initialization
    void Start () 
	{
		// The player is cached here, and Update looks it up again whenever it is null.
		Player = GameObject.FindGameObjectWithTag ("Player");
		brakeStartPosition = brakeBtn.transform.position;
		// These fields are static and outlive a scene, so each run must reset them before Update
		// starts adding to them.
		GameConstants.IS_COLLIDED = false;
		GameConstants.IS_INNVINCIBLE_MODE = false;
		GameConstants.IS_MULTIPLAYER_MODE = false;
		GameConstants.IS_BOOST_MOOD = false;
        GameConstants.STOP_FOLLOWING_CAMERA = false;
		GameConstants.TOTAL_COINS=0;
		GameConstants.TOATL_BOOST = 20.0f;
        boostCount.enabled = false;

       // This is the baseline for GameVariable.TIME, which Update sets to the seconds elapsed
       // since Start.
       startTime = Time.time;
 		// Any exception while resetting is swallowed, so the preference copy below still runs.
 		try {
		        GameConstants.GameVariable.TIME = 0;
		        GameConstants.GameVariable.DISTANCE = 0; 
		        GameConstants.GameVariable.SCORE = 0; 
		        GameConstants.GameVariable.NEAR_MISS_COUNT = 0;
		        GameConstants.GameVariable.MAX_SPEED_TIME = 0;
		        GameConstants.GameVariable.TOTAL_WRONG_WAY_TIME = 0;
		        GameConstants.GameVariable.IS_AT_MAX_SPEED_LIMIT = false;
		        GameConstants.GameVariable.IS_AT_WRONG_WAY = false;
 					}

		catch (Exception e) {

		}
		// These copies are the flags that setAccelerationBtn reads to choose a control panel.
		GameConstants.GameProperties.IS_AUTO_ACCELRATION_MODE = UserPrefs.isAutoAcceleration;
	    GameConstants.GameProperties.IS_TILT_MODE = UserPrefs.isAutoTilt;

        
    }

	public void setAccelerationBtn()
	{
		// The combined case is tested first because the auto-acceleration branch below would
		// otherwise catch it. When both modes are on, the brake button slides down after 4
		// seconds.
		if (GameConstants.GameProperties.IS_AUTO_ACCELRATION_MODE && GameConstants.GameProperties.IS_TILT_MODE) {
			isAutoAccControll.SetActive (false);
			isManualAccControll.SetActive (false);
			isAutoTiltControll.SetActive (false);
			isAccAndTiltAutoControll.SetActive (true);
			Invoke ("moveBrakeBtnDown",4.0f);
		} else {
		if (GameConstants.GameProperties.IS_AUTO_ACCELRATION_MODE) {
			isAutoAccControll.SetActive (true);
			isManualAccControll.SetActive (false);
			isAutoTiltControll.SetActive (false);
			isAccAndTiltAutoControll.SetActive (false);
			Invoke ("moveBrakeBtnDown2",4.0f);
		} else if (GameConstants.GameProperties.IS_TILT_MODE) {
			isAutoAccControll.SetActive (false);
			isManualAccControll.SetActive (false);
			isAutoTiltControll.SetActive (true);
			isAccAndTiltAutoControll.SetActive (false);
		} else {
			isAutoAccControll.SetActive (false);
			isManualAccControll.SetActive (true);
			isAutoTiltControll.SetActive (false);
			isAccAndTiltAutoControll.SetActive (false);
		}
		}

	}
	void moveBrakeBtnDown()
	{
		// The target is relative to the button's current position, so each call moves it a further
		// 0.3 units down over 0.7 seconds.
		iTween.MoveTo (brakeBtn.gameObject, iTween.Hash("y",brakeBtn.gameObject.transform.position.y-0.3f,
			"time",0.7,"easetype",iTween.EaseType.easeInOutCubic));

	}
	void moveBrakeBtnDown2()
	{
		iTween.MoveTo (brakeBtn2.gameObject, iTween.Hash("y",brakeBtn2.gameObject.transform.position.y-0.3f,
			"time",0.7,"easetype",iTween.EaseType.easeInOutCubic));
    }
	void moveBrakeBtnUp()
	{
		
		// The button rises 0.4 units from wherever it currently sits.
		iTween.MoveTo (brakeBtn.gameObject, iTween.Hash("y",brakeBtn.gameObject.transform.position.y+0.4f,
			"time",0.7,"easetype",iTween.EaseType.easeInOutCubic));
    }

    /// <summary>
    /// Only the auto and manual acceleration panels are hidden, and any exception is swallowed.
    /// </summary>
    public void disableHuD()
    {
		try {
			 isAutoAccControll.SetActive (false);
			 isManualAccControll.SetActive (false);

		} catch (Exception e) {
		}
    }

    // Update is called once per frame
    void Update () 
	{
         if (Player==null) {
			Player = GameObject.FindGameObjectWithTag ("Player");
		} 
			
		GameConstants.GameVariable.TIME = Time.time - startTime;
		// The shown speed is twice rpmValue, floored. For example, an rpmValue of 45.7 shows
		// "91KM/H".
		speed.text = Mathf.FloorToInt(UserPrefs.rpmValue*2).ToString() + "KM/H";
		if (UserPrefs.rpmValue > GameConstants.GameVariable.MAX_SPEED_LIMIT)
		{

			// startMaxTime is set only on the first frame above the limit. The label then shows
			// the running interval rounded to a tenth, so 3.46 s shows 3.5s.
			if (GameConstants.GameVariable.IS_AT_MAX_SPEED_LIMIT == false) 
			{
				startMaxTime = Time.time;
				GameConstants.GameVariable.IS_AT_MAX_SPEED_LIMIT = true;
			}
			MaxSpeedTime.text = "MAX SPEED TIME " + Mathf.Round ((Time.time - startMaxTime) * 10.0f) / 10.0f + "s";
			speedBonusSprite.SetActive (true);
		} 
		else
		{
			if (GameConstants.GameVariable.IS_AT_MAX_SPEED_LIMIT == true)
			{
				// When the speed drops back, the finished interval is added to the total and the
				// bonus display is cleared.
				GameConstants.GameVariable.MAX_SPEED_TIME += Time.time - startMaxTime;
				MaxSpeedTime.text = string.Empty;
				startMaxTime = 0;
				GameConstants.GameVariable.IS_AT_MAX_SPEED_LIMIT = false;
				speedBonusSprite.SetActive (false);

					
			}

		}
			


		// Wrong way means x below -1 on a two-way road outside FREE mode. Time spent there is
		// totalled with the same start-then-accumulate pattern as max speed.
		if (Player.transform.position.x<-1
    		&& GameConstants.GameProperties.CURRENT_MODE!=GameConstants.GameProperties.FREE
    		&& GameConstants.GamePathProperties.CURRENT_WAY == GameConstants.GamePathProperties.TWO_WAY) { 
    		
    			if (GameConstants.GameVariable.IS_AT_WRONG_WAY==false) 
    			{
    				startWrongWayTime = Time.time;
    				GameConstants.GameVariable.IS_AT_WRONG_WAY =true;
    			}
    		}
    		 else
    		{
 
    				if (GameConstants.GameVariable.IS_AT_WRONG_WAY == true)
    				{

    			    GameConstants.GameVariable.TOTAL_WRONG_WAY_TIME += Time.time-startWrongWayTime;
    				startWrongWayTime = 0;
    				GameConstants.GameVariable.IS_AT_WRONG_WAY = false;
    					
    			}

    		}

    			// GameVariable.DISTANCE still holds last frame's value until it is reassigned
    			// below, so each comparison here is a per-frame movement.
    			float distanceTraveled = Player.transform.position.z - GameConstants.GameVariable.STARTING_POSITION_Z;
    if (distanceTraveled < GameConstants.GameVariable.DISTANCE) 
    {

    			// Backward movement adds to wrongWayDistance and sets isWrongWay once the
    			// threshold is reached. Forward movement while flagged pays it back. For example,
    			// a debt of 5 followed by a move of 8 forward reaches -3, which clamps to 0 and
    			// clears the flag.
    			wrongWayDistance += (GameConstants.GameVariable.DISTANCE - distanceTraveled);
        if (wrongWayDistance >= GameConstants.GameVariable.WRONG_DISTANCE_THRESH_HOLD && !this.isWrongWay) { 
					isWrongWay = true;
    }
    } else if (distanceTraveled > GameConstants.GameVariable.DISTANCE && isWrongWay) {
    wrongWayDistance -= (distanceTraveled - GameConstants.GameVariable.DISTANCE);
        if (wrongWayDistance < 0) {
            wrongWayDistance = 0;
            isWrongWay = false;
    	    }
    	    
    	}
    	    if (GameConstants.IS_MULTIPLAYER_MODE) 
    	    {
        	    // The frame's movement becomes score, scaled by MULTIPLIER_FACTOR in multiplayer
        	    // mode. Backward movement gives a negative delta, which lowers the score.
        	    float distScore = distanceTraveled - GameConstants.GameVariable.DISTANCE;
        	    GameConstants.MULTIPLIER_SCORE += distScore * GameConstants.MULTIPLIER_FACTOR;
        	    GameConstants.GameVariable.SCORE += distScore * GameConstants.MULTIPLIER_FACTOR;
            }
    	    else
    	    {
        	    float distScore = distanceTraveled - GameConstants.GameVariable.DISTANCE;
        	    GameConstants.GameVariable.SCORE += distScore;
    	    }

		
    	    LbScore.text = string.Empty+(int)GameConstants.GameVariable.SCORE;

			
            // This must come after the score step, since that step measures movement against the
            // previous DISTANCE.
            GameConstants.GameVariable.DISTANCE = distanceTraveled; 
		try {
            // The distance is divided by 1000 and rounded to one decimal, so 2345 shows "2.3 KM".
            // The health bar gets getHealth() divided by 100.
            distance.text = string.Empty + Mathf.Round(GameConstants.GameVariable.DISTANCE / 1000.0f * 10.0f) / 10.0f + " KM";
			healthBar.sliderValue = PlayerHealth.getHealth () / 100.0f;

					}

		catch (Exception e) {

		}


        if (GameConstants.IS_MULTIPLAYER_MODE) 
        {
			Multiplier.SetActive (true);
		}
        else 
        {
			Multiplier.SetActive (false);
		}
		
		if (GameConstants.IS_INNVINCIBLE_MODE) 
        {
			invinsible.SetActive (true);
		} 
		else 
		{
			invinsible.SetActive (false);
		}
		
        // Boost drains by BOOST_DECREMENT every frame. At zero it clamps, ends boost mode, and
        // turns off camera motion blur and the player's boost effect.
        if (GameConstants.IS_BOOST_MOOD) 
        {
            boost.SetActive(true);
            boostCount.enabled = true;
            GameConstants.TOATL_BOOST -= GameConstants.BOOST_DECREMENT;
        	if(GameConstants.TOATL_BOOST<=0)
        	{
        		GameConstants.TOATL_BOOST = 0;
        		GameConstants.IS_BOOST_MOOD = false;
        	
        		SmoothFollowCSharp cameraSmmother = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollowCSharp> ();
        		cameraSmmother.motionBlur.enabled = false;
        		PowerControler power = GameObject.FindGameObjectWithTag("Player").GetComponent<PowerControler> ();
        		power.BoostEffect.SetActive (false);
        	}

        }
        else
        {
            boost.SetActive(false);
            boostCount.enabled = false;
        }

        // The meter starts at 20 from Start, so the slider begins at 0.2.
        btnBoost.sliderValue = GameConstants.TOATL_BOOST / 100.0f;
        boostCount.text = string.Empty+(int)GameConstants.TOATL_BOOST;
        LbCoins.text = string.Empty + GameConstants.TOTAL_COINS;
    }
	
    /// <summary>
    /// After 10 seconds this hides the road block and clears all wrong-way tracking state.
    /// </summary>
    private IEnumerator resetRoadBlock()
    {
		yield return new WaitForSeconds (10);
		roadBlock.SetActive (false);
		isWrongWay = false;
		wrongWayDistance = 0; 
		isRestInProcess = false;
    }

    public void blinkNearMiss()
    {
        StartCoroutine(doBlink());
    }

    private IEnumerator doBlink()
    {
        // The sprite stays visible for half a second before the coroutine hides it.
        nearMissSprite.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        nearMissSprite.SetActive(false);
    }
}
