/*
 * Moves a player vehicle forward along z on each physics step and slides it sideways within x -9
 * to 9, steered either by device tilt or by held left/right inputs. Speed moves toward MAX_SPEED
 * or MIN_SPEED in speedIncreament steps, with brake, boost and game-over branches, and each value
 * is copied into UserPrefs.rpmValue. The body found by the "Container" tag is pitched, leaned and
 * yawed relative to the rotation captured in Start. Input handlers only set flags that
 * controlVehicle reads in FixedUpdate, while Update pins the height and clears the rotation.
 */
using UnityEngine;



public class CarMovement: MonoBehaviour {
	
	public int lane = 3;
	public bool isAcceleration = true;
	public bool tempAccelrateValue;
	public bool accelrate;
	public bool isBrakePressed;
	public float MAX_SPEED = 80f;
	public float MIN_SPEED = 10f;
	public float LEFT_RIGHT_STEER_VALUE = 0.008f;
	public float LEFT_RIGHT_STEER_VALUE_SMOOTH = 0.005f;
	/// <summary>
	/// Static, so it is shared by every instance; button steering keeps it within -1 to 1, while
	/// tilt mode copies raw Input.acceleration.x into it.
	/// </summary>
	public static float BikerSteerFactor = 0;

	public float speed = 10f;
	public float steerFactor = 0.5f;
	public float speedIncreament = 0.1f;
	public float speedDecreamentOnBreak = 5f;
	
	/// <summary>
	/// Lateral step for the current physics step; controlVehicle divides it by 1.5 before adding it
	/// to the position.
	/// </summary>
	private float x;
	private float startY;
	private GameObject playerBodyMesh;
	
	public bool isCollidedWithTraffic;
	private bool isGameOver;
	
	private bool isBackToOrignal;
	private VehicleAnimationController animController;
	
	private bool isLeftSteer;
	private bool isRightSteer;
	
	private bool shouldSmoothlyRightSteer;
	private bool shouldSmoothlyLeftSteer;
	private bool smoothSteerDone;
	
	private GameObject playerBody;
	private Quaternion initialbodyRotation;
	
	private VehicleManager vehicleManager;
	
	public GameObject vehicleShadow;
	public GameObject Smoke;
	
	void Start(){
		startY = this.transform.position.y;
		animController = new VehicleAnimationController();
		playerBody = GameObject.FindGameObjectWithTag("Container");
		playerBodyMesh = GameObject.FindGameObjectWithTag("vehicle_body");
		initialbodyRotation = playerBody.transform.rotation;
		vehicleManager = GameObject.FindGameObjectWithTag("VehicleManager").GetComponent<VehicleManager>();
		setCarColor();
		setTruckWheels();
	}
	
	/// <summary>
	/// Ignored in tilt mode. A press cancels right steering, and a release clears only the left
	/// flag.
	/// </summary>
	public void leftSteer(bool isDown)
	{  
		if(GameConstants.GameProperties.IS_TILT_MODE)
			return;
		if(isDown)
		{
	  		isLeftSteer = true;
	  		isRightSteer = false;
		}
		else
		{
	  		isLeftSteer = false;
		}		
	}
	
	public void RightSteer(bool isDown)
	{   
		if(GameConstants.GameProperties.IS_TILT_MODE)
			return;
  		if(isDown)
		{
			isLeftSteer = false;
	  		isRightSteer = true;
		}
		else
		{
			isRightSteer = false;
		}		
	}
	
	/// <summary>
	/// Sets the global collision flag, so later steps stop accelerating, and also marks this car as
	/// over.
	/// </summary>
	public void resetSpeed(bool isCollided)
	{
		speed = MIN_SPEED;
		isCollidedWithTraffic = isCollided;
		isGameOver = true;
		GameConstants.IS_COLLIDED = true;
		vehicleShadow.SetActive(false);
	}
	
	
	void Update()
	{
		// Rotation is zeroed each frame, except after a collision or game over outside FREE mode,
		// when the car can rotate freely.
		if((!GameConstants.IS_COLLIDED && !GameConstants.IS_GAME_OVER) || GameConstants.GameProperties.CURRENT_MODE == GameConstants.GameProperties.FREE){
			this.transform.rotation = Quaternion.Euler( new Vector3(0,0,0));  
		}
		
		// After game over the car is held 0.5 units above its starting height; otherwise it stays
		// at startY.
		if(GameConstants.IS_GAME_OVER){
			this.transform.position = new Vector3(this.transform.position.x, startY+0.5f,this.transform.position.z);
        }else{
            this.transform.position = new Vector3(this.transform.position.x, startY,this.transform.position.z);
        }
	}
	
	
	
	void FixedUpdate()
	{
		
		controlVehicle();		
	}
	
	
	private void controlVehicle(){
		
		
		if(!animController)
		{
			animController = new VehicleAnimationController();
		} 
		// After game over, speed drops by 2 per step down to 0, so 10 reaches 0 in five steps. The
		// return skips all movement.
		if(GameConstants.IS_GAME_OVER){
            speed-=2;
			if(speed <= 0)
			{
				speed =0;
			}
			UserPrefs.rpmValue = speed;
			if(Smoke != null){
			    Smoke.SetActive(false);
			}
			return;
		}
		if(GameConstants.GameProperties.IS_AUTO_ACCELRATION_MODE && Time.timeScale > 0)
		{
			accelrate = true;
		}
		else if(GameConstants.GameProperties.IS_AUTO_ACCELRATION_MODE && Time.timeScale == 0)
		{
			accelrate = false;
		}
		// Effective throttle for this step; a collision or the brake overrides the accelerate
		// flag.
		tempAccelrateValue = accelrate;
		if(GameConstants.IS_COLLIDED || isBrakePressed)
		{
			tempAccelrateValue = false;
		}

		// Branch order matters: the brake wins over boost, boost over normal throttle. Braking
		// subtracts speedDecreamentOnBreak only while speed is above MIN_SPEED.
		if(isBrakePressed && speed > MIN_SPEED)
		{
			speed -= speedDecreamentOnBreak;
		}
		else if(GameConstants.IS_BOOST_MOOD && !GameConstants.IS_COLLIDED && speed <= (MAX_SPEED + GameConstants.BOOST_SPEED_FACTOR))
		{
			speed += (speedIncreament * GameConstants.BOOST_INCREAMENT_FACTOR);
			if(speed > (MAX_SPEED + GameConstants.BOOST_SPEED_FACTOR)){
				speed = MAX_SPEED + GameConstants.BOOST_SPEED_FACTOR;
			}
		}
		else if(GameConstants.IS_BOOST_MOOD && speed > MAX_SPEED)
		{
			speed = MAX_SPEED;
		}
		else if(tempAccelrateValue && speed <= MAX_SPEED)
		{
			speed += speedIncreament;
			if(speed > MAX_SPEED)
			{
				speed = MAX_SPEED;
			}
		}
		else if(!tempAccelrateValue && speed > MIN_SPEED)
		{
			speed -= speedIncreament;
		}
		if(GameConstants.IS_GAME_OVER){
            speed-=2;
			if(speed <= 0)
			{
				speed =0;
			}
		}
		UserPrefs.rpmValue = speed;
		Vector3 pos = this.transform.position;
		// Inside FixedUpdate, Time.deltaTime is the fixed step, so at speed 80 and a 0.02 s step
		// the car advances 1.6 units.
		pos.z += speed * Time.deltaTime;
		// With timeScale at zero, steering and body tilt freeze, but the position is still written
		// back.
		if(Time.timeScale > 0)
		{
			if(isAcceleration && GameConstants.GameProperties.IS_TILT_MODE)
			{
				x = Input.acceleration.x * steerFactor;
				BikerSteerFactor = Input.acceleration.x;
			}
			if(!GameConstants.GameProperties.IS_TILT_MODE){
				if(isLeftSteer)
				{
					// Held buttons grow x by LEFT_RIGHT_STEER_VALUE each step until it reaches 0.3
					// in size, which takes about 38 steps at 0.008. Past the edge, x is zeroed.
					if(x > -0.3f){
						x -= LEFT_RIGHT_STEER_VALUE;
						BikerSteerFactor -= 0.05f;
						if(BikerSteerFactor < -1)
						{
							BikerSteerFactor = -1;
						}
						shouldSmoothlyLeftSteer = true;
						shouldSmoothlyRightSteer = false;
					}
					if(this.transform.position.x < -9f)
					{
						x = 0;
					}
				}
				else if(isRightSteer)
				{
					if(x < 0.3f){
						x += LEFT_RIGHT_STEER_VALUE;
					    	BikerSteerFactor += 0.05f;	
						if(BikerSteerFactor > 1)
						{
							BikerSteerFactor = 1;
						}
						shouldSmoothlyRightSteer = true;
						shouldSmoothlyLeftSteer = false;
					}
					if(this.transform.position.x > 9f)
					{
						x = 0;
					}
				}
				else
				{
					// On release, the first step copies the steer value into the smoothing step
					// and schedules resetSmoothSteer 0.01 s later. Until then, each step lowers
					// the smoothing step by 0.01; at the defaults, 0.008 becomes -0.002, so x
					// starts moving back toward zero.
					if(shouldSmoothlyLeftSteer || shouldSmoothlyRightSteer)
					{
						if(!smoothSteerDone)
						{
							smoothSteerDone = true;
							Invoke("resetSmoothSteer", 0.01f);
							LEFT_RIGHT_STEER_VALUE_SMOOTH = LEFT_RIGHT_STEER_VALUE;
						}
						if(shouldSmoothlyLeftSteer){
							LEFT_RIGHT_STEER_VALUE_SMOOTH -= 0.01f;
							x-= LEFT_RIGHT_STEER_VALUE_SMOOTH;
						}
						else if(shouldSmoothlyRightSteer){
							LEFT_RIGHT_STEER_VALUE_SMOOTH -= 0.01f;
							x+= LEFT_RIGHT_STEER_VALUE_SMOOTH;
						}
						
						
					}
					else
					{
						x = 0;
					}
					
					// With no button held, the shared factor decays by 0.03 per step and snaps to
					// 0 once it is within 0.03.
					if(BikerSteerFactor > 0.03f)
					{
						BikerSteerFactor -= 0.03f;
					}
					else if(BikerSteerFactor < -0.03f)
					{
						BikerSteerFactor += 0.03f;
					}
					else
					{
						BikerSteerFactor = 0;
					}
					
				}
			}
			// A proposed move is taken only if it stays within -9 to 9 and x is nonzero; otherwise
			// x is left alone and only clamped. For example, x = 0.3 moves the car 0.2 units.
			float xPos = pos.x + (x/1.5f);
			if(xPos >= -9 && xPos <= 9 && x != 0){
				pos.x = xPos;
			}else{
				if(pos.x< -9) {
					pos.x = -9;
				} else if(pos.x>9){
					pos.x = 9;
				}
			}
			
			if(isBrakePressed || tempAccelrateValue)
			{
				setBrakeOrAccEffect();
			}
			else if (playerBody.transform.rotation.x < (initialbodyRotation.x - (0.008f)))
			{
				
				playerBody.transform.Rotate(new Vector3(playerBody.transform.rotation.x+0.2f, 0,0));
			}
			else if (playerBody.transform.rotation.x > (initialbodyRotation.x + (0.008f)))
			{
				playerBody.transform.Rotate(new Vector3(playerBody.transform.rotation.x-0.2f, 0,0));
			}
			
			// Leans the body while steering, up to 0.13 in quaternion z from the initial pose.
			if(x > 0.1f && xPos >= -9 && xPos <= 9)
			{
				
				
				if (playerBody.transform.rotation.z > (initialbodyRotation.z - (0.13f)))
				{
					isBackToOrignal = false;
					playerBody.transform.Rotate(new Vector3(0, playerBody.transform.rotation.y+0.2f,playerBody.transform.rotation.z-0.8f));
				}				
	
			}
			else if(x < -0.1f && xPos >= -9 && xPos <= 9)
			{
				if (playerBody.transform.rotation.z < (initialbodyRotation.z + (0.13f)))
				{
					isBackToOrignal = false;
					playerBody.transform.Rotate( new Vector3(0,playerBody.transform.rotation.y-0.2f, playerBody.transform.rotation.z+0.8f));
				}
			}
			else
			{
				// With no strong steering, yaw and roll return to within 0.01 of the initial
				// rotation.
				resetAlongYAxis();
				
				if (playerBody.transform.rotation.z < (initialbodyRotation.z - (0.01f)))
				{
					isBackToOrignal = true;
					playerBody.transform.Rotate(new Vector3(0,0, playerBody.transform.rotation.z+0.8f));
				}
				else if (playerBody.transform.rotation.z > (initialbodyRotation.z + (0.01f)))
				{
					isBackToOrignal = true;
					playerBody.transform.Rotate(new Vector3(0,0, playerBody.transform.rotation.z-0.8f));
				}
			}
		}
		
		this.transform.position = pos;
	}
	
	/// <summary>
	/// Stores the throttle state for the next physics step and triggers the animation controller if
	/// one exists.
	/// </summary>
	public void Accelerate(bool isAccelerating){
		accelrate = isAccelerating;
		if(animController)
		{
			animController.accelerate();
		}
	}
	
	
	public void Brake(bool isBraking)
	{
		isBrakePressed = isBraking;
		if(animController)
		{
			animController.brake();
		}
	}
	
	/// <summary>
	/// Pitches the body forward under throttle and back under braking, each limited to 0.02 in
	/// quaternion x from the initial pose.
	/// </summary>
	private void setBrakeOrAccEffect()
	{
		if(tempAccelrateValue)
		{
			if (playerBody.transform.rotation.x > (initialbodyRotation.x - (0.02f)))
			{
				playerBody.transform.Rotate(new Vector3( playerBody.transform.rotation.x-0.5f,0,0));
			}
		}
		else if(isBrakePressed)
		{
			if (playerBody.transform.rotation.x < (initialbodyRotation.x + (0.02f)))
			{
				playerBody.transform.Rotate(new Vector3( playerBody.transform.rotation.x+0.4f,0,0));
			}
		}
	}
	
	private void resetAlongYAxis()
	{	
		if (playerBody.transform.rotation.y < (initialbodyRotation.y - (0.01f)))
		{
			playerBody.transform.Rotate(new Vector3(0,playerBody.transform.rotation.y+0.8f,0));
		}
		if (playerBody.transform.rotation.y > (initialbodyRotation.y + (0.01f)))
		{
			playerBody.transform.Rotate(new Vector3(0,playerBody.transform.rotation.y-0.8f,0));
		}
	}
	
	/// <summary>
	/// Called by the Invoke in controlVehicle; clearing the flags lets the next release step set x
	/// to 0.
	/// </summary>
	private void resetSmoothSteer()
	{
		smoothSteerDone = false;
		shouldSmoothlyRightSteer = false;
		shouldSmoothlyLeftSteer = false;
	}
	
	/// <summary>
	/// UserPrefs.currentVehicle is a 1-based index into VehicleManager.vehicleArray.
	/// </summary>
	private void setTruckWheels()
	{
		BikerManager biker = GameObject.FindGameObjectWithTag("Player").GetComponent<BikerManager>();
		biker.setBiker(VehicleManager.vehicleArray[UserPrefs.currentVehicle - 1].currentWheel);
	}

	/// <summary>
	/// currentColor is also 1-based. Vehicles 1 to 3 pick a texture from their own array; any other
	/// vehicle keeps its current material.
	/// </summary>
	private void setCarColor()
	{
		int index = VehicleManager.vehicleArray[UserPrefs.currentVehicle - 1].currentColor - 1;
	    Debug.Log(UserPrefs.currentVehicle);
		switch(UserPrefs.currentVehicle)
		{
		
		case 1:
			playerBodyMesh.GetComponent<Renderer>().material.mainTexture = vehicleManager.CargoPlane01[index];
			break;
		case 2:
			playerBodyMesh.GetComponent<Renderer>().material.mainTexture = vehicleManager.CargoPlane02[index];
			break;
		case 3:
			playerBodyMesh.GetComponent<Renderer>().material.mainTexture = vehicleManager.CargoPlane03[index];
			break;
		
		}
		
		
	}
	
	
	
}
