/*
 * Flies a player aircraft one physics step at a time: FixedUpdate handles fuel loss, restart and
 * reload keys, and afterburner scaling, then runs forMobile (accelerometer tilt) or forComputer
 * (keyboard axes and Fire buttons) while the aircraft is started and has fuel. Both control paths
 * copy the transform's Euler angles into static fields, then pitch, yaw and roll the transform,
 * move it forward by speed, update speed, raise or lower the gear by altitude, and check for a
 * landing. Speed, gameOver, rotations, positions and IsOnGround are static so other scripts can
 * read them, and the branches here treat GroundTrigger.triggered 0 as airborne and 1 as on the
 * ground. Collisions start a crash, and success, failure and crash all set
 * Constant.IS_LEVEL_FINISH first, so only the first of them ends the level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MoveAirPlane : MonoBehaviour
{
		public float pseudoGravitation = -0.3f;
		/// <summary>
		/// Caps tailFlapMovementFactor at plus or minus 15. It also scales the body's yaw lean and
		/// sets two wing-flap angle thresholds (320 and 319).
		/// </summary>
		private const float TAIL_FLAP_MAX_LIMIT = 15f;
		/// <summary>
		/// Moves by 0.5 per step while the tail flap turns 1 degree, so a value of 15 means the
		/// flap is 30 degrees off centre.
		/// </summary>
		private float tailFlapMovementFactor;
		public RotationAxis tailRotationAxis;
		public GameObject Flap_right;
		public GameObject Flap_left;
		public GameObject Flap_tail;
		/// <summary>
		/// Refreshed from the transform's yaw at the start of every FixedUpdate.
		/// </summary>
		public static float airplaneAngleY = 0;
		private bool isFlapsReturning;
		private bool shouldStall;
		public bool isLandingGearDown = true;
		private bool isplayingBeep;
		/// <summary>
		/// 0 is normal flight. 1 applies crashForce once and moves to 2. At 2, Enter or Return
		/// resets the aircraft. The crash sequence sets 4, which stops every gameOver == 0 control
		/// block.
		/// </summary>
		public static int gameOver = 0;
		public float crashForce;
		/// <summary>
		/// Snapshot of transform.eulerAngles taken before each step's rotations; Unity reports
		/// these in the range 0 to 360, so a slight nose-up pitch reads near 350, not -10.
		/// </summary>
		public static float rotationX, rotationY, rotationZ;
		public static float positionX, positionY, positionZ;
		public static float speed;
		/// <summary>
		/// Both are overwritten from Constant values on every FixedUpdate, so these initial 20s
		/// only hold until the first step.
		/// </summary>
		private float horizontalSensitivity = 20, verticalSensitivity = 20;      //rotation sensitivity
		public float gravityFactor = 1f;
		/// <summary>
		/// Set when a landing is detected. While it is true and speed passes
		/// Constant.SPEED_LIMIT_TO_FLY, GroundTrigger.triggered is forced to 0.
		/// </summary>
		public static bool IsOnGround = true;
		public float upLift;
		/// <summary>
		/// Turn rate derived from the current roll angle, clamped to [-1, 1] and zeroed inside plus
		/// or minus 0.01. Airborne yaw is proportional to it.
		/// </summary>
		public float rightLeftSoft;
		public float rightLeftFoftAbs;
		/// <summary>
		/// Derived from pitch each mobile step; it reduces nose-down pitch authority as the nose
		/// drops.
		/// </summary>
		public float diveSalto;
		/// <summary>
		/// Derived from pitch; it reduces roll authority while the nose is down.
		/// </summary>
		public float diveBlocker;
		/// <summary>
		/// isCtrl grows the afterburner and isShift shrinks it. Start sets isShift true, so the
		/// afterburner shrinks until other code changes these flags.
		/// </summary>
		public static bool isCtrl;
		public static bool isShift;
		public float vertical;
		public bool verticalButton;
		public bool horizantelButton;
		public float sideWayMovement;
		public float upSideMovement;
		public float upSideMovementY;
		public float upSideMovementConstantY;
		public float upSideMovementConstantZ;
		public GUIText textToShow;
		/// <summary>
		/// Start forces this to true, so FixedUpdate takes the accelerometer path unless something
		/// else clears it.
		/// </summary>
		public static bool ismobile = true;
		public static bool isPlaneStarted;
		public float tempMoveY, tempZ;
		public bool isBreak;
		GameObject afterBurner;
		public AudioClip crashSound;
		public float planeY;
		private bool shouldNotifyTakeOff = true;
		/// <summary>
		/// Fixed per-step multiplier: 0.02 scales translation and speed changes. The 0.005 below
		/// scales rotations, so motion is tied to the physics step rate, not to elapsed time.
		/// </summary>
		private float TimeDeltaTimeReplacementFactor = 0.02f;
		private float TimeDeltaTimeReplacementFactor2 = 0.005f;
		private bool isPlaneDown = true;
		/// <summary>
		/// Lets the water branch of OnCollisionEnter run only once per scene instance.
		/// </summary>
		private bool isCollidedWithWater = false;
		//Calculation factors
		private float aircraftMinimumSpeedToStall;
		private float accelecartionFactor;
		private float decelecartionFactor;
		private float groundAccelecationFactor;
		private float breakFactor;
		// Variable factors
		private RadarScript radarScript;
		/// <summary>
		/// Visual child that gets its own small pitch and yaw offsets on top of the flight rotation
		/// applied to this transform.
		/// </summary>
		public GameObject planeBody;
		public GameObject Fire;
		/// <summary>
		/// Hidden when fuel runs out and on any crash.
		/// </summary>
		public GameObject Trails;
		private float absRotationX;

		/// <summary>
		/// Resets the static fields, which otherwise keep their values across scene loads, and
		/// caches tuning values from Constant. It also records the current accelerometer y and z as
		/// the neutral tilt that later pitch input is measured against.
		/// </summary>
		void Start ()
		{
				isCollidedWithWater = false;
				Constant.IS_LEVEL_FINISH = false;
				GroundTrigger.Finish_Runway = false;
				// The day scene has no use for the spotlight, so it is destroyed there.
				if (Application.loadedLevelName == "Flight_Simiulator_Day") {
						Destroy (GameObject.FindGameObjectWithTag ("AircraftSpotLight"));
				}
				ismobile = true;
				afterBurner = GameObject.FindGameObjectWithTag ("AfterBurner");
				aircraftMinimumSpeedToStall = Constant.AIRCRAFT_MINIMUM_SPEED_TO_STALL;
				accelecartionFactor = Constant.ACCELERATION_FACTOR;
				decelecartionFactor = Constant.DECELERATION_FACTOR;
				groundAccelecationFactor = Constant.GROUND_ACCELERATION_FACTOR;
				breakFactor = Constant.BREAK_FACTOR;
				radarScript = GameObject.FindWithTag ("radar").GetComponent<RadarScript> ();
				airplaneAngleY = 0;
				rotationX = 0;
				rotationY = 0;
				rotationZ = 0;
				speed = Constant.AIRCRAFT_INITIAL_SPEED;
				gameOver = 0;
				// Gravity stays off during flight; altitude changes only through transform
				// rotation and translation until a collision turns gravity on.
				rigidbody.useGravity = false;
				isPlaneStarted = Constant.AIRCRAFT_STARTED;
				positionY = 0;
				isCtrl = false;
				isShift = true;
				// Baseline tilt for forMobile, so holding the device at any starting angle reads
				// as no pitch input.
				upSideMovementConstantZ = Input.acceleration.z;
				upSideMovementConstantY = Input.acceleration.y;
		}

		void FixedUpdate ()
		{
				// With no fuel, the aircraft sinks by gravityFactor world units per step, and the
				// control dispatch below is skipped because of the IS_OUT_OF_FUEL check.
				if (Constant.IS_OUT_OF_FUEL) {
						planeY = transform.position.y - gravityFactor;
						transform.position = new Vector3 (transform.position.x, planeY, transform.position.z);
						Trails.SetActive (false);
				}
				// Fires once per scene instance, one second after the first step that finds the
				// aircraft airborne.
				if (GroundTrigger.triggered == 0 && shouldNotifyTakeOff) {
						shouldNotifyTakeOff = false;
						Invoke ("aircraftTakeOff", 1f);
				}
				// Recomputed every step so changes to the Constant sensitivity factor take effect
				// immediately.
				horizontalSensitivity = Constant.AIRCRAFT_ROTATION_SENSITIVITY_FACTOR * Constant.AIRCRAFT_DEFAULT_HORIZONTAL_ROTATION_SENSITIVITY;
				verticalSensitivity = Constant.AIRCRAFT_ROTATION_SENSITIVITY_FACTOR * Constant.AIRCRAFT_DEFAULT_VERTICAL_ROTATION_SENSITIVITY;
				airplaneAngleY = transform.eulerAngles.y;
				// Restart after a crash: clears gameOver and puts the aircraft back at the origin,
				// level, just above the ground.
				if ((gameOver == 2 && Input.GetKey ("enter")) || (gameOver == 2 && Input.GetKey ("return"))) {
						gameOver = 0;
						rigidbody.useGravity = false;
						transform.position = new Vector3 (0, 1.67f, 0);
						transform.eulerAngles = new Vector3 (0, 0, 0);
				}
				// A one-shot push: moving to 2 right away keeps the force from being applied on
				// later steps.
				if (gameOver == 1) {
						rigidbody.AddRelativeForce (0, 0, crashForce);
						gameOver = 2;
				}
				// F2 resets speed and crash state before loading scene index 3, because the
				// statics would otherwise carry over.
				if (Input.GetKey ("f2")) {
						speed = Constant.AIRCRAFT_INITIAL_SPEED;
						gameOver = 0;
						rigidbody.useGravity = false;
						Application.LoadLevel (3);
				}
				adjustAfterBurner ();
				if (Constant.AIRCRAFT_STARTED && !Constant.IS_OUT_OF_FUEL) {
						if (!ismobile) {
								forComputer ();
						} else {
								forMobile ();
						}
				}
		}

		void Update ()
		{
		}

		/// <summary>
		/// Ignored once the level has finished. The first collision while gameOver is 0 pushes the
		/// aircraft forward, turns gravity on and starts the crash sequence, which sets gameOver to
		/// 4, so later contacts skip this block. Water gets twice the push (40 against 20) and also
		/// starts Wait.
		/// </summary>
		void OnCollisionEnter (Collision collision)
		{
				Debug.Log ("This Name " + collision.contacts [0].thisCollider.gameObject.name + "Other Name " + collision.collider.name);
				if (Constant.IS_LEVEL_FINISH) {
						return;
				}
				if (gameOver == 0) {
						if (collision.collider.name.Equals ("Water") && !isCollidedWithWater) {		//Added this condition to avoid collision Collaider collision with main plane
								isCollidedWithWater = true;
								rigidbody.AddForce (transform.forward * 40f, ForceMode.VelocityChange);
								StartCoroutine (Wait ());
						} else {
								rigidbody.AddForce (transform.forward * 20f, ForceMode.VelocityChange);
						}
						StartCoroutine (WaitForFire ());
						rigidbody.useGravity = true;
						Trails.SetActive (false);
						playCrashAnimationAndEndTheGame ();
				}
		}

		/// <summary>
		/// Hides the object named Misc and shows the fire a tenth of a second after a water hit.
		/// </summary>
		IEnumerator Wait ()
		{
				yield return new WaitForSeconds (0.1f);
				GameObject.Find ("Misc").SetActive (false);
				Fire.SetActive (true);
		}

		/// <summary>
		/// Plays the crash sound through GameManager and shows the fire 0.2 seconds after any crash
		/// collision.
		/// </summary>
		IEnumerator WaitForFire ()
		{
				yield return new WaitForSeconds (0.2f);				
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.VEHICLECRASHSOUND);
				Fire.SetActive (true);
		}

		void OnCollisionStay (Collision collision)
		{
		}

		/// <summary>
		/// Tilt-driven control step. Device x tilt steers and rolls. Device y and z, compared with
		/// the Start baseline, give pitch. Speed rises on its own toward the maximum, with a brake
		/// on the ground. When shouldStall is true, the control block is skipped and speed only
		/// decays.
		/// </summary>
		void forMobile ()
		{
				if (UserPrefs.isSound) {
						gameObject.GetComponent<AudioSource> ().volume = 100f;
				} else {
						gameObject.GetComponent<AudioSource> ().volume = 0;
				}
				if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.GAMEPLAY) {
				}
				// Reaching fly speed marks the aircraft airborne even before it leaves the runway,
				// which unlocks the airborne pitch and roll branches below.
				if (IsOnGround && speed > Constant.SPEED_LIMIT_TO_FLY) {
						GroundTrigger.triggered = 0;
				}
				if (!shouldStall) {
						// Beep window: airborne with speed between the stall speed and 80 above
						// it. Outside the window the flag clears so the next entry sets it again.
						if (GroundTrigger.triggered == 0 && speed > aircraftMinimumSpeedToStall && speed < (aircraftMinimumSpeedToStall + 80)) {
								playBeepSound ();
						} else {
								isplayingBeep = false;
						}
						if (GroundTrigger.triggered == 0 && speed < aircraftMinimumSpeedToStall && rigidbody.useGravity == false) {
						}
				
						float sensitivity = 1.2f;
						// Dead zone: a tilt within plus or minus 0.2 counts as zero and clears
						// horizantelButton, which lets the roll-return code further down level the
						// wings.
						sideWayMovement = Input.acceleration.x;
						
						if (sideWayMovement > 0.2f) {
								horizantelButton = true;
						} else if (sideWayMovement < -0.2f) {
								horizantelButton = true;
						} else {
								sideWayMovement = 0;
								horizantelButton = false;
						}
						// Pitch input is only read above stall speed; below it, vertical and
						// verticalButton keep their last values.
						if (speed > aircraftMinimumSpeedToStall) {
								upSideMovementY = Input.acceleration.y * sensitivity;
								upSideMovement = Input.acceleration.z * sensitivity;
								tempMoveY = upSideMovementY - upSideMovementConstantY;
								tempZ = upSideMovement - upSideMovementConstantZ;
								
								// Tilt is measured against the baseline captured in Start.
								// Branches are tried in order and the first match wins. When none
								// match, there is no pitch input: vertical is 0 and verticalButton
								// false. Example: tempMoveY 0.5 and tempZ 1.4 skip the
								// first two branches and give vertical -0.4 in the third.
								if (tempMoveY > 1 && tempZ > 0) {
										vertical = tempZ;
										verticalButton = true;
								}
								else if (tempMoveY > 0 && tempZ < 0) {
										vertical = -1f * tempZ;
										verticalButton = true;
								}
								else if (tempMoveY > 0 && tempZ > 1) {
										vertical = tempZ - 1;
										if (vertical > 0) {
												vertical = vertical * -1;
										}
										verticalButton = true;
								}
								else if (tempMoveY < 0 && tempZ > 0) {
										vertical = tempZ;
										if (vertical > 0) {
												vertical = vertical * -1;
										}
										verticalButton = true;
								}
								else {
										vertical = 0;
										verticalButton = false;
								}
						}
						// Everything below runs only in normal flight; after a crash only
						// rotateFlaps still runs.
						if (gameOver == 0) {
								rotationX = transform.eulerAngles.x;
								rotationY = transform.eulerAngles.y;
								rotationZ = transform.eulerAngles.z;
								absRotationX = Mathf.Abs (rotationX);

								positionX = transform.position.x;
								positionY = transform.position.y;
								positionZ = transform.position.z;

								// Nose-up input is applied only while pitch lies in 330..360 or
								// 0..31, roughly plus or minus 30 degrees; outside that band the
								// zero rotation leaves pitch where it is. Example: vertical -0.4
								// and sensitivity 20 pitch by -0.4*0.005*20*2 = -0.08 degrees per
								// step.
								if (vertical <= 0) {
										if (GroundTrigger.triggered == 0 && speed > aircraftMinimumSpeedToStall) {
												if (rotationX >= 330 || rotationX <= 31) {
														transform.Rotate (vertical * TimeDeltaTimeReplacementFactor2 * verticalSensitivity * 2, 0, 0);
														IsOnGround = false;
												} else {
														transform.Rotate (0, 0, 0);
												}
												// With no input and the nose just past the upper
												// limit (between 328 and 331), a small nudge moves
												// it back inside the band.
												if (vertical == 0 && absRotationX < 331 && absRotationX > 328) {
														transform.Rotate (0.05f, 0, 0);
												}
												// The body's local pitch eases toward 350 in
												// 0.05-degree steps, and nose-up input lowers it to
												// about 348.
												if (vertical < 0) {
														if (planeBody.transform.localEulerAngles.x > 348) {
																planeBody.transform.Rotate (-0.05f, 0, 0);
														}
												} else if (vertical == 0) {
														if (planeBody.transform.localEulerAngles.x == 350) {
																planeBody.transform.Rotate (0, 0, 0);
														} else if (planeBody.transform.localEulerAngles.x < 350) {
																planeBody.transform.Rotate (0.05f, 0, 0);
														} else if (planeBody.transform.localEulerAngles.x > 350.1f) {
																planeBody.transform.Rotate (-0.05f, 0, 0);
														}
												}
										} else if (GroundTrigger.triggered == 1) {
												// On the ground, pitch input applies at half the
												// airborne rate and with no angle band.
												transform.Rotate (vertical * TimeDeltaTimeReplacementFactor2 * verticalSensitivity, 0, 0);
										}
								}
								// Nose-down input only counts while airborne above stall speed and
								// altitude. The rate is scaled by (0.8 - diveSalto). Example: at
								// rotationX 20, diveSalto is 0.2, giving 0.6. At rotationX 340,
								// diveSalto is -0.2, giving 1.0.
								if (vertical > 0 && speed > aircraftMinimumSpeedToStall && GroundTrigger.triggered == 0 && Hud.currentAltitude > 0) {
										if (rotationX <= 30 || rotationX >= 329) {
												transform.Rotate ((0.8f - diveSalto) * vertical * TimeDeltaTimeReplacementFactor2 * verticalSensitivity * 3, 0, 0);
										} else {
												transform.Rotate (0, 0, 0);
										}
										if (planeBody.transform.localEulerAngles.x < 352) {
												planeBody.transform.Rotate (0.1f, 0, 0);		//Added for when aircraft goes down
										}
								}
								//Added to disable plane when out of fuel
								if (Constant.IS_OUT_OF_FUEL && GroundTrigger.triggered == 0) {
										if (rotationX <= 30 || rotationX >= 329) {
												transform.Rotate ((0.8f - diveSalto) * TimeDeltaTimeReplacementFactor2 * (verticalSensitivity / 2) * 3, 0, 0);
										} else {
												transform.Rotate (0, 0, 0);
										}
										if (planeBody.transform.localEulerAngles.x < 352) {
												planeBody.transform.Rotate (0.1f, 0, 0);		//Added for when aircraft goes down
										}
								}

								//ground rotaion
								//for mobile
								if (GroundTrigger.triggered == 1 && speed > 10f) {
										float tempSpeed = sideWayMovement * TimeDeltaTimeReplacementFactor2 * 30;
										transform.Rotate (0, tempSpeed, 0, Space.World);			//Changed to world for rotation
										if (radarScript) {
												radarScript.rotateRadar (0, 0, 270);			//Hardcoded 270
										}
								}
								// Airborne yaw comes from rightLeftSoft, which is computed further
								// down, so this step uses the value from the previous step.
								if (GroundTrigger.triggered == 0 && horizantelButton) {
										float tempSpeed = TimeDeltaTimeReplacementFactor2 * horizontalSensitivity * rightLeftSoft;
										transform.Rotate (0, tempSpeed, 0, Space.World);			//Changed to world for rotation
										if (radarScript) {
												radarScript.rotateRadar (0, 0, 270);			//Hardcoded 270
										}
								}

								//tilt air craft
								if (GroundTrigger.triggered == 0) {
										// Roll authority shrinks as bank and nose-down pitch grow.
										// Example: rightLeftFoftAbs 0.5 and diveBlocker 0.1 leave
										// a factor of 0.4, so full tilt rolls 0.005*200*0.4 = 0.4
										// degrees per step.
										transform.Rotate (0, 0, TimeDeltaTimeReplacementFactor2 * 200 * (1 - rightLeftFoftAbs - diveBlocker) * sideWayMovement * -1);
										planeBody.transform.Rotate (0, TimeDeltaTimeReplacementFactor2 * TAIL_FLAP_MAX_LIMIT * (1 - rightLeftFoftAbs - diveBlocker) * sideWayMovement * -1, 0);
								}

								// Maps roll to a signed turn rate: z in (0, 90) gives -z*0.022, so
								// 30 gives -0.66. For z above 270, 7.92 equals 360*0.022, so 330
								// gives +0.66. The clamp below saturates once the bank is past
								// about 45 degrees.
								if (sideWayMovement <= 0 && rotationZ > 0 && rotationZ < 90) {
										rightLeftSoft = rotationZ * 2.2f / 100 * -1;
								}
								//horizantel calculation
								if (sideWayMovement >= 0 && rotationZ > 270) {
										rightLeftSoft = 7.92f - rotationZ * 2.2f / 100;
								}
								if (rightLeftSoft > 1) {
										rightLeftSoft = 1;
								}
								if (rightLeftSoft < -1) {
										rightLeftSoft = -1;
								}
								if (rightLeftSoft > -0.01 && rightLeftSoft < 0.01) {
										rightLeftSoft = 0;
								}
								rightLeftFoftAbs = Mathf.Abs (rightLeftSoft);
								// At exactly 90 neither branch runs, and diveSalto keeps its old
								// value. Example: rotationX 20 gives diveSalto 0.2 and diveBlocker
								// 0.1.
								if (rotationX < 90) {
										diveSalto = rotationX / 100;
								}
								if (rotationX > 90) {
										diveSalto = -0.2f;
								}
								if (rotationX < 90) {
										diveBlocker = rotationX / 200;
								} else {
										diveBlocker = 0;
								}
								//smooth left
								if (rotationZ < 180 && sideWayMovement > 0) {
										float tempSpeed = rightLeftSoft * TimeDeltaTimeReplacementFactor2 * 80;
										transform.Rotate (0, 0, tempSpeed);
								}
								//smooh right
								if (rotationZ > 180 && sideWayMovement < 0) {
										float tempSpeed = rightLeftSoft * TimeDeltaTimeReplacementFactor2 * 80;
										transform.Rotate (0, 0, tempSpeed);
								}
				
								// With no sideways input, the roll returns toward level at
								// |rightLeftSoft|*0.25 degrees per step, and the body's yaw lean
								// returns too. Rolls between 135 and 225 are left alone.
								if (!horizantelButton) {
										if (rotationZ < 135) {
												transform.Rotate (0, 0, rightLeftFoftAbs * TimeDeltaTimeReplacementFactor2 * -50);
										}
										if (rotationZ > 225) {
												transform.Rotate (0, 0, rightLeftFoftAbs * TimeDeltaTimeReplacementFactor2 * 50);
										}
										Debug.Log ("Y " + planeBody.transform.eulerAngles.y + "Loacal " + planeBody.transform.localEulerAngles.y);
										if (planeBody.transform.localEulerAngles.y > 0) {
												if (planeBody.transform.localEulerAngles.y < TAIL_FLAP_MAX_LIMIT) {
														planeBody.transform.Rotate (0, rightLeftFoftAbs * TimeDeltaTimeReplacementFactor2 * -25, 0);
												}
										}
										if (planeBody.transform.localEulerAngles.y > 0) {
												if (planeBody.transform.localEulerAngles.y > 240) {
														planeBody.transform.Rotate (0, rightLeftFoftAbs * TimeDeltaTimeReplacementFactor2 * 25, 0);
												}
										}
								}
				
				
								// With no pitch input while airborne, pitch relaxes toward level
								// by 0.25 degrees per step, downward from nose-down angles (under
								// 180) and upward from nose-up ones.
								if (!verticalButton && GroundTrigger.triggered == 0) {
										if (rotationX > 0 && rotationX < 180) {
												float tempSpeed = TimeDeltaTimeReplacementFactor2 * -50;														//Rotation reduction factor when stop control
												transform.Rotate (tempSpeed, 0, 0);
										}
										if (rotationX > 0 && rotationX > 180) {
												float tempSpeed = TimeDeltaTimeReplacementFactor2 * 50;															//Rotation reduction factor when stop control
												transform.Rotate (tempSpeed, 0, 0);
										}
								}
								if (isBreak) {
										// Overrides the Constant.BREAK_FACTOR value read in Start;
										// the ground brake below subtracts 0.02*20 = 0.4 speed per
										// step.
										breakFactor = 20;
								}
								//Landing
								if (GroundTrigger.triggered == 1 && isLandingGearDown && speed <= 550 && GroundTrigger.Finish_Runway) {
										transform.rotation = Quaternion.Euler (0, transform.eulerAngles.y, transform.eulerAngles.z);
										doWaitWinInvoke ();
								} else if (GroundTrigger.triggered == 1 && speed <= 800 && isLandingGearDown) {
										Debug.Log ("Landing");
										transform.rotation = Quaternion.Euler (0, transform.eulerAngles.y, transform.eulerAngles.z);
										IsOnGround = true;
								}
								//LandingGear
								if (Hud.currentAltitude > 40) {
										if (isLandingGearDown) {
												isLandingGearDown = false;
												LandingGearControllerScript landingGearController = GameObject.FindGameObjectWithTag ("aircraft").GetComponent<LandingGearControllerScript> ();
												landingGearController.turnOffLandingGear (true);
										}
								} else {
										if (!isLandingGearDown) {
												isLandingGearDown = true;
												LandingGearControllerScript landingGearController = GameObject.FindGameObjectWithTag ("aircraft").GetComponent<LandingGearControllerScript> ();
												landingGearController.turnOnLandingGear (true);
										}
								}
								// Forward travel per step is speed/10*0.02 local units, so speed
								// 500 moves the aircraft 1 unit along its nose.
								transform.Translate (0, 0, speed / 10 * TimeDeltaTimeReplacementFactor);


								//speed increase
								if (GroundTrigger.triggered == 1) {
										// On the ground, speed rises toward AIRCRAFT_MAX_SPEED and
										// is clamped to it. A speed already above max is reduced
										// by the same rate. With the brakes on, it falls by
										// breakFactor instead.
										if (isBreak) {
												speed -= TimeDeltaTimeReplacementFactor * breakFactor;
										} else if (speed <= Constant.AIRCRAFT_MAX_SPEED) {
												speed += TimeDeltaTimeReplacementFactor * (groundAccelecationFactor);
												if (speed > Constant.AIRCRAFT_MAX_SPEED) {
														speed = Constant.AIRCRAFT_MAX_SPEED;
												}
										} else if (speed > Constant.AIRCRAFT_MAX_SPEED) {
												speed -= TimeDeltaTimeReplacementFactor * (groundAccelecationFactor);
										}
								}
								// Airborne speed rises toward AIRCRAFT_MAX_SPEED and is clamped
								// there. A speed above the maximum falls at 1.5 times the
								// acceleration rate, but only while it is above 220.
								if (GroundTrigger.triggered == 0) {
										if (speed <= Constant.AIRCRAFT_MAX_SPEED) {
												speed += TimeDeltaTimeReplacementFactor * (accelecartionFactor);
												if (speed > Constant.AIRCRAFT_MAX_SPEED) {
														speed = Constant.AIRCRAFT_MAX_SPEED;
												}
										} else if (speed > Constant.AIRCRAFT_MAX_SPEED && speed > 220) {
												speed -= TimeDeltaTimeReplacementFactor * (accelecartionFactor * 1.5f);
										}
								}
								if (speed < 0) {
										speed = 0;
								}
								// upLift is -50 below stall speed and 0 otherwise, and it is never
								// negative on the ground.
								if (speed > aircraftMinimumSpeedToStall) {
										upLift = 0;
								} else {
										upLift = -50;
								}
								if (GroundTrigger.triggered == 1 && upLift < 0) {
										upLift = 0;
								}
								//DEBUG
								if (Input.GetKey ("1")) {
										transform.position = new Vector3 (transform.position.x, 200, transform.position.z);
										speed = Constant.AIRCRAFT_MAX_SPEED / 2f;
								}
						}
				} else if (speed > 0) {
						// Stall path: speed changes by (groundAccelecationFactor - 80)*0.02 per
						// step until it is no longer positive, and then it is set to 0.
						speed -= TimeDeltaTimeReplacementFactor * (groundAccelecationFactor - 80);
				} else {
						speed = 0;
				}
				// Runs on every mobile step, including after a crash, so the flaps keep following
				// input.
				rotateFlaps ();
		}

		/// <summary>
		/// Turns the chosen tail axis into a unit rotation vector, so the tail helpers can rotate
		/// around Y or Z without branching, then calls the wing and tail helpers for the active
		/// input mode.
		/// </summary>
		private void rotateFlaps ()
		{
				float valueForYAxis = 0, valueForZAxis = 0;
				if (tailRotationAxis == RotationAxis.YAxis) {
						valueForYAxis = 1.0f;
						valueForZAxis = 0.0f;												
				} else if (tailRotationAxis == RotationAxis.ZAxis) {
						valueForZAxis = 1.0f;													
						valueForYAxis = 0.0f;
				}
				if (!ismobile) {
						rotateWingFlapsForComputer ();
						rotateTailFlapsForComputer (valueForYAxis, valueForZAxis);
				} else {
						rotateWingFlapsForMobile ();
						rotateTailFlapsForMobile (valueForYAxis, valueForZAxis);
				}
		}

		/// <summary>
		/// Left input increases the counter until it reaches 15; the two branches together cover
		/// every value below 15. Right input decreases it until it reaches -15. With no input it
		/// steps back toward 0. Each 0.5 step turns the tail 1 degree the matching way. Example: a
		/// counter of 3 with no input takes 6 steps and 6 degrees to re-centre.
		/// </summary>
		private void rotateTailFlapsForComputer (float valueForYAxis, float valueForZAxis)
		{
				if (Input.GetAxis ("Horizontal") < 0) {								// Left
						if (tailFlapMovementFactor > -TAIL_FLAP_MAX_LIMIT && tailFlapMovementFactor <= 0) {
								tailFlapMovementFactor += 0.5f;
								Flap_tail.transform.Rotate (0, valueForYAxis, valueForZAxis);
						} else if (tailFlapMovementFactor < TAIL_FLAP_MAX_LIMIT) {
								tailFlapMovementFactor += 0.5f;
								Flap_tail.transform.Rotate (0, valueForYAxis, valueForZAxis);
						}
				}
				if (Input.GetAxis ("Horizontal") > 0) {		// Right 
						if (tailFlapMovementFactor > 0) {
								//Decrease. Since tail will be counter clock wise						
								tailFlapMovementFactor -= 0.5f;
								Flap_tail.transform.Rotate (0, -valueForYAxis, -valueForZAxis);//If 0 deg rotation it will reverse direction
						} else if (tailFlapMovementFactor > -TAIL_FLAP_MAX_LIMIT && tailFlapMovementFactor <= 0) {
								tailFlapMovementFactor -= 0.5f;
								Flap_tail.transform.Rotate (0, -valueForYAxis, -valueForZAxis);
						}
				}


				// The plus or minus 16 bounds include the whole plus or minus 15 range, so any
				// counter value re-centres.
				if (Input.GetAxis ("Horizontal") == 0) {					// Stop
						if (tailFlapMovementFactor > 0 && tailFlapMovementFactor < 16) {
								tailFlapMovementFactor -= 0.5f;
								Flap_tail.transform.Rotate (0, -valueForYAxis, -valueForZAxis);
						} else if (tailFlapMovementFactor > -16 && tailFlapMovementFactor < 0) {
								tailFlapMovementFactor += 0.5f;
								Flap_tail.transform.Rotate (0, valueForYAxis, valueForZAxis);
						}
				}
		}

		/// <summary>
		/// Same counter scheme as the keyboard version, driven by device x tilt past plus or minus
		/// 0.3, so tilt between those values re-centres the tail.
		/// </summary>
		private void rotateTailFlapsForMobile (float valueForYAxis, float valueForZAxis)
		{
				if (Input.acceleration.x < -0.3) {                 								// Left
						if (tailFlapMovementFactor > -TAIL_FLAP_MAX_LIMIT && tailFlapMovementFactor <= 0) {
								tailFlapMovementFactor += 0.5f;
								Flap_tail.transform.Rotate (0, valueForYAxis, valueForZAxis);
						} else if (tailFlapMovementFactor < TAIL_FLAP_MAX_LIMIT) {
								tailFlapMovementFactor += 0.5f;
								Flap_tail.transform.Rotate (0, valueForYAxis, valueForZAxis);
						}
				}
				if (Input.acceleration.x > 0.3) { // Right 
						if (tailFlapMovementFactor > 0) {
								//Decrease. Since tail will be counter clock wise				
								tailFlapMovementFactor -= 0.5f;
								Flap_tail.transform.Rotate (0, -valueForYAxis, -valueForZAxis);//If 0 deg rotation it will reverse direction
						} else if (tailFlapMovementFactor > -TAIL_FLAP_MAX_LIMIT && tailFlapMovementFactor <= 0) {
								tailFlapMovementFactor -= 0.5f;
								Flap_tail.transform.Rotate (0, -valueForYAxis, -valueForZAxis);
						}
				}
				if (Input.acceleration.x >= -0.3 && Input.acceleration.x <= 0.3) {					// Stop
						if (tailFlapMovementFactor > 0 && tailFlapMovementFactor < 16) {
								tailFlapMovementFactor -= 0.5f;
								Flap_tail.transform.Rotate (0, -valueForYAxis, -valueForZAxis);
						} else if (tailFlapMovementFactor > -16 && tailFlapMovementFactor < 0) {
								tailFlapMovementFactor += 0.5f;
								Flap_tail.transform.Rotate (0, valueForYAxis, valueForZAxis);
						}
				}
		}

		/// <summary>
		/// Reads the left flap's world Euler x, so the limits depend on the aircraft's attitude
		/// too. Tilt z above 0 raises both flaps 2 degrees per step until the angle falls to about
		/// 300. Tilt below -0.8 lowers them 1 degree per step up to about 35. Otherwise they return
		/// to level. isFlapsReturning blocks new input until the angle is back in [0, 1) or outside
		/// both return ranges.
		/// </summary>
		private void rotateWingFlapsForMobile ()
		{
				if (Input.acceleration.z > 0 && !isFlapsReturning) {							// Up Direction Wingflaps
						if (Flap_left.transform.rotation.eulerAngles.x <= 1 || Flap_left.transform.rotation.eulerAngles.x > 300) {
								Flap_left.transform.Rotate (-2, 0, 0);
								Flap_right.transform.Rotate (-2, 0, 0);
						}
						if (Flap_left.transform.rotation.eulerAngles.x < 319) {
								Debug.Log ("Less than 319");
						}
				}

				if (Input.acceleration.z < -0.8 && !isFlapsReturning) {						// Down Direction Wingflaps	
						if (Flap_left.transform.rotation.eulerAngles.x >= 355 || Flap_left.transform.rotation.eulerAngles.x < 35) {
								Flap_left.transform.Rotate (1, 0, 0);
								Flap_right.transform.Rotate (1, 0, 0);
						}
				}
				// Return steps are 2 degrees, so the angle can jump past [0, 1). For example, 1.5
				// becomes 359.5, which falls through to the final branch and stops the return
				// there.
				if ((Input.acceleration.z > -0.8 && Input.acceleration.z < 0) || isFlapsReturning) {
						if (Flap_left.transform.rotation.eulerAngles.x < 1 && Flap_left.transform.rotation.eulerAngles.x >= 0) {
								Flap_left.transform.Rotate (new Vector3 (0, 0, 0));
								Flap_right.transform.Rotate (new Vector3 (0, 0, 0));
								isFlapsReturning = false;
						} else if (Flap_left.transform.rotation.eulerAngles.x >= 0 && Flap_left.transform.rotation.eulerAngles.x < 50) {
								Flap_left.transform.Rotate (-2, 0, 0);
								Flap_right.transform.Rotate (-2, 0, 0);
								isFlapsReturning = true;
						} else if (Flap_left.transform.rotation.eulerAngles.x > 280 && Flap_left.transform.rotation.eulerAngles.x < 355) {
								Flap_left.transform.Rotate (2, 0, 0);
								Flap_right.transform.Rotate (2, 0, 0);
								isFlapsReturning = true;
						} else {
								Flap_left.transform.Rotate (0, 0, 0);
								Flap_right.transform.Rotate (0, 0, 0);
								isFlapsReturning = false;
						}
				}
		}

		/// <summary>
		/// Keyboard version of the wing flaps: Vertical below 0 raises them 1 degree per step to
		/// about 320 (TAIL_FLAP_MAX_LIMIT + 305), above 0 lowers them toward 35, and zero input or
		/// a return in progress brings them back as in the mobile version.
		/// </summary>
		private void rotateWingFlapsForComputer ()
		{
				if (Input.GetAxis ("Vertical") < 0 && !isFlapsReturning) {							// Up Direction Wingflaps
						if (Flap_left.transform.rotation.eulerAngles.x <= 1 || Flap_left.transform.rotation.eulerAngles.x > MoveAirPlane.TAIL_FLAP_MAX_LIMIT + 305f) {
								Flap_left.transform.Rotate (-1, 0, 0);
								Flap_right.transform.Rotate (-1, 0, 0);
						}
						if (Flap_left.transform.rotation.eulerAngles.x < MoveAirPlane.TAIL_FLAP_MAX_LIMIT + 304f) {
								Debug.Log ("Less than 319");
						}
				}

				if (Input.GetAxis ("Vertical") > 0 && !isFlapsReturning) {						// Down Direction Wingflaps	
						if (Flap_left.transform.rotation.eulerAngles.x >= 355 || Flap_left.transform.rotation.eulerAngles.x < 35) {
								Flap_left.transform.Rotate (1, 0, 0);
								Flap_right.transform.Rotate (1, 0, 0);
						}
				}
				if ((Input.GetAxis ("Vertical") == 0) || isFlapsReturning) {
						if (Flap_left.transform.rotation.eulerAngles.x < 1 && Flap_left.transform.rotation.eulerAngles.x >= 0) {
								Flap_left.transform.Rotate (new Vector3 (0, 0, 0));
								Flap_right.transform.Rotate (new Vector3 (0, 0, 0));
								isFlapsReturning = false;
						} else if (Flap_left.transform.rotation.eulerAngles.x >= 0 && Flap_left.transform.rotation.eulerAngles.x < 50) {
								Flap_left.transform.Rotate (-2, 0, 0);
								Flap_right.transform.Rotate (-2, 0, 0);
								isFlapsReturning = true;
						} else if (Flap_left.transform.rotation.eulerAngles.x > 300 && Flap_left.transform.rotation.eulerAngles.x < 355) {
								Flap_left.transform.Rotate (2, 0, 0);
								Flap_right.transform.Rotate (2, 0, 0);
								isFlapsReturning = true;
						} else {
								Flap_left.transform.Rotate (0, 0, 0);
								Flap_right.transform.Rotate (0, 0, 0);
								isFlapsReturning = false;
						}
				}
		}

		/// <summary>
		/// Keyboard control step. It pitches within tighter bands (about 346 to 11 up and 344 to 10
		/// down) and yaws from the Horizontal axis on the ground and from rightLeftSoft in the air.
		/// Speed changes only while Fire1 (accelerate) or Fire2 (decelerate) is held, or when fuel
		/// is out. The radar turns by the same yaw amount.
		/// </summary>
		void forComputer ()
		{
				if (UserPrefs.isSound) {
						gameObject.GetComponent<AudioSource> ().volume = 100f;
				} else {
						gameObject.GetComponent<AudioSource> ().volume = 0;
				}
				if (IsOnGround && speed > Constant.SPEED_LIMIT_TO_FLY) {
						GroundTrigger.triggered = 0;
				}
				if (gameOver == 0) {
						if (!shouldStall) {
								if (GroundTrigger.triggered == 0 && speed < aircraftMinimumSpeedToStall) {
								}
								rotationX = transform.eulerAngles.x;
								rotationY = transform.eulerAngles.y;
								rotationZ = transform.eulerAngles.z;

								positionX = transform.position.x;
								positionY = transform.position.y;
								positionZ = transform.position.z;
				
								absRotationX = Mathf.Abs (rotationX);

								// Flaps move only during normal flight on this path, unlike
								// forMobile, which moves them every step.
								rotateFlaps ();
								// up and down rotation

								if (Input.GetAxis ("Vertical") <= 0) {
										if (GroundTrigger.triggered == 0 && speed > aircraftMinimumSpeedToStall) {
												float tempRotationVal = Input.GetAxis ("Vertical") * TimeDeltaTimeReplacementFactor2 * verticalSensitivity;
												if (absRotationX >= 346 || absRotationX <= 11) {
														transform.Rotate (tempRotationVal, 0, 0);
												} else {
														transform.Rotate (0, 0, 0);
												}
												if (Input.GetAxis ("Vertical") == 0 && absRotationX < 347 && absRotationX > 344) {
														transform.Rotate (0.05f, 0, 0);
												}
												if (Input.GetAxis ("Vertical") < 0) {
														if (planeBody.transform.localEulerAngles.x > 348) {
																planeBody.transform.Rotate (-0.05f, 0, 0);
														}
												} else if (Input.GetAxis ("Vertical") == 0) {
														if (planeBody.transform.localEulerAngles.x == 350) {
																planeBody.transform.Rotate (0, 0, 0);
														} else if (planeBody.transform.localEulerAngles.x < 350) {
																planeBody.transform.Rotate (0.05f, 0, 0);
														} else if (planeBody.transform.localEulerAngles.x > 350.1f) {
																planeBody.transform.Rotate (-0.05f, 0, 0);
														}
												}
										} else if (GroundTrigger.triggered == 1 && speed > aircraftMinimumSpeedToStall * 1.5) {
												float tempRotationVal = Input.GetAxis ("Vertical") * TimeDeltaTimeReplacementFactor2 * verticalSensitivity;
												Debug.Log ("LOG ......" + tempRotationVal);
												transform.Rotate (tempRotationVal, 0, 0);
										}
								}
								if (Input.GetAxis ("Vertical") > 0 && speed > aircraftMinimumSpeedToStall && GroundTrigger.triggered == 0 && Hud.currentAltitude > 0) {
										// diveSalto and diveBlocker are only recalculated in
										// forMobile; this path uses whatever values they currently
										// hold.
										float tempRotationVal = (0.8f - diveSalto) * (Input.GetAxis ("Vertical") * TimeDeltaTimeReplacementFactor2 * verticalSensitivity * 3);
										if (absRotationX <= 10 || absRotationX >= 344) {
												transform.Rotate (tempRotationVal, 0, 0);
												IsOnGround = false;
										} else {
												transform.Rotate (0, 0, 0);
										}
										if (planeBody.transform.localEulerAngles.x < 352) {
												planeBody.transform.Rotate (0.1f, 0, 0);		//Added for when aircraft goes down
										}
								}

								//Added to disable plane when out of fuel
								if (Constant.IS_OUT_OF_FUEL && GroundTrigger.triggered == 0) {
										float tempRotationVal = (0.8f - diveSalto) * TimeDeltaTimeReplacementFactor2 * (verticalSensitivity / 2) * 3;
										if (absRotationX <= 10 || absRotationX >= 344) {
												transform.Rotate (tempRotationVal, 0, 0);
										} else {
												transform.Rotate (0, 0, 0);
										}
										if (planeBody.transform.localEulerAngles.x < 352) {
												planeBody.transform.Rotate (0.1f, 0, 0);		//Added for when aircraft goes down
										}
								}

								//Left and right rotation after landed
								if (GroundTrigger.triggered == 1) {
										float sideWayMovement = Input.GetAxis ("Horizontal") * TimeDeltaTimeReplacementFactor2 * 30;
										transform.Rotate (0, sideWayMovement, 0, Space.World);			//Impl, use world axis for rotation
										if (radarScript) {
												radarScript.rotateRadar (0, 0, sideWayMovement);
										}
								}

								//Left and right rotation when air born
								if (GroundTrigger.triggered == 0) {
										float sideWayMovement = TimeDeltaTimeReplacementFactor2 * horizontalSensitivity * rightLeftSoft;
										transform.Rotate (0, sideWayMovement, 0, Space.World);			//Impl, use world axis for rotation
										if (radarScript) {
												radarScript.rotateRadar (0, 0, sideWayMovement);
										}
								}

								//tilt air craft
								if (GroundTrigger.triggered == 0) {
										transform.Rotate (0, 0, TimeDeltaTimeReplacementFactor2 * 200 * (1 - rightLeftFoftAbs - diveBlocker) * Input.GetAxis ("Horizontal") * -1);
										// The body's yaw lean has the opposite sign from the
										// mobile path (*1 against *-1 on the input).
										planeBody.transform.Rotate (0, TimeDeltaTimeReplacementFactor2 * TAIL_FLAP_MAX_LIMIT * (1 - rightLeftFoftAbs - diveBlocker) * Input.GetAxis ("Horizontal") * 1, 0);
								}

								if (Input.GetAxis ("Horizontal") <= 0 && rotationZ > 0 && rotationZ < 90) {
										rightLeftSoft = (rotationZ * 2.2f) / 100 * -1;
								}
								//horizantel calculation
								if (Input.GetAxis ("Horizontal") >= 0 && rotationZ > 270) {
										rightLeftSoft = 7.92f - (rotationZ * 2.2f) / 100;
								}
								if (rightLeftSoft > 1) {
										rightLeftSoft = 1;
								}
								if (rightLeftSoft < -1) {
										rightLeftSoft = -1;
								}
								if (rightLeftSoft > -0.01 && rightLeftSoft < 0.01) {
										rightLeftSoft = 0;
								}
								rightLeftFoftAbs = Mathf.Abs (rightLeftSoft);

								//smooth left
								if (rotationZ < 180 && Input.GetAxis ("Horizontal") > 0) {
										float tempVal = rightLeftSoft * TimeDeltaTimeReplacementFactor2 * 80;
										transform.Rotate (0, 0, tempVal);
								}
								//smooh right
								if (rotationZ > 180 && Input.GetAxis ("Horizontal") < 0) {
										float tempVal = rightLeftSoft * TimeDeltaTimeReplacementFactor2 * 80;
										transform.Rotate (0, 0, tempVal);
								}

								// Uses the Horizontal input as a button, so the roll returns
								// toward level only while no steering key is held, at twice the
								// mobile rate.
								if (!Input.GetButton ("Horizontal")) {
										if (rotationZ < 135) {
												transform.Rotate (0, 0, rightLeftFoftAbs * TimeDeltaTimeReplacementFactor2 * -100);
										}

										if (rotationZ > 225) {
												transform.Rotate (0, 0, rightLeftFoftAbs * TimeDeltaTimeReplacementFactor2 * 100);
										}

										//Tail wing return to normal after rotation.
										if (planeBody.transform.localEulerAngles.y > 0) {
												if (planeBody.transform.localEulerAngles.y < TAIL_FLAP_MAX_LIMIT) {
														planeBody.transform.Rotate (0, rightLeftFoftAbs * TimeDeltaTimeReplacementFactor2 * -25, 0);
												}
										}
										if (planeBody.transform.localEulerAngles.y > 0) {
												if (planeBody.transform.localEulerAngles.y > 240) {
														planeBody.transform.Rotate (0, rightLeftFoftAbs * TimeDeltaTimeReplacementFactor2 * 25, 0);
												}
										}
								}
								// The finish-runway landing also marks the aircraft grounded. The
								// plain landing branch needs speed above 0, so a stopped aircraft
								// is not re-levelled each step.
								if (GroundTrigger.triggered == 1 && speed <= 550 && isLandingGearDown && GroundTrigger.Finish_Runway) {
										transform.rotation = Quaternion.Euler (0, transform.eulerAngles.y, transform.eulerAngles.z);
										doWaitWinInvoke ();
										IsOnGround = true;
								} else if (GroundTrigger.triggered == 1 && speed <= 800 && speed > 0 && isLandingGearDown) {
										Debug.Log ("Landing");
										transform.rotation = Quaternion.Euler (0, transform.eulerAngles.y, transform.eulerAngles.z);
										IsOnGround = true;
								}
				
								if (Hud.currentAltitude > 40) {
										if (isLandingGearDown) {
												isLandingGearDown = false;
												
												LandingGearControllerScript landingGearController = GameObject.FindGameObjectWithTag ("aircraft").GetComponent<LandingGearControllerScript> ();
												landingGearController.turnOffLandingGear (true);
										}
								} else {
										if (!isLandingGearDown) {
												isLandingGearDown = true;
												LandingGearControllerScript landingGearController = GameObject.FindGameObjectWithTag ("aircraft").GetComponent<LandingGearControllerScript> ();
												landingGearController.turnOnLandingGear (true);
										}
								}
								transform.Translate (0, 0, speed / 10 * TimeDeltaTimeReplacementFactor);
								// Fire1 adds 0.02 times the ground or air acceleration while speed
								// is below the maximum, so one step can overshoot it. Example: max
								// 900 and speed 899 with a factor of 100 give 901.
								if (GroundTrigger.triggered == 1 && Input.GetButton ("Fire1") && speed < Constant.AIRCRAFT_MAX_SPEED && !Constant.IS_OUT_OF_FUEL) {

										speed += TimeDeltaTimeReplacementFactor * (groundAccelecationFactor);
								}
								// Fire2, or empty tanks, slows the aircraft on the ground only
								// while speed is positive; the floor at 0 below catches any
								// overshoot.
								if (GroundTrigger.triggered == 1) {
										if (Input.GetButton ("Fire2") || Constant.IS_OUT_OF_FUEL) {
												if (speed > 0) {
														speed -= TimeDeltaTimeReplacementFactor * (groundAccelecationFactor);
												}
										}
								}
								if (GroundTrigger.triggered == 0 && Input.GetButton ("Fire1") && speed < Constant.AIRCRAFT_MAX_SPEED && !Constant.IS_OUT_OF_FUEL) {
										speed += TimeDeltaTimeReplacementFactor * (accelecartionFactor);
								}
								if (GroundTrigger.triggered == 0) {
										if (Input.GetButton ("Fire2") || Constant.IS_OUT_OF_FUEL) {
												// Both branches subtract decelecartionFactor*0.02.
												if (speed > 222 && Constant.IS_OUT_OF_FUEL) {
														speed -= TimeDeltaTimeReplacementFactor * (decelecartionFactor);
												} else {
														speed -= TimeDeltaTimeReplacementFactor * (decelecartionFactor);
												}
										}
								}
								if (speed < 0) {
										speed = 0;
								}
								if (speed > aircraftMinimumSpeedToStall) {
										upLift = 0;
								} else {
										upLift = -50;
								}
								if (GroundTrigger.triggered == 1 && upLift < 0) {
										upLift = 0;
								}
				
								//DEBUG
								if (Input.GetKey ("1")) {
										transform.position = new Vector3 (transform.position.x, 200, transform.position.z);
										speed = 700f;
								}
						}
				}
		}

		void doWaitWinInvoke ()
		{
				StartCoroutine (doWaitWin ());
		}

		void doWaitInvoke ()
		{
				StartCoroutine (doWait ());
		}

		/// <summary>
		/// Setting IS_LEVEL_FINISH before the wait matters because the landing branch calls this
		/// every step while its conditions hold; only the first call shows the success menu, 1.5
		/// seconds later.
		/// </summary>
		IEnumerator doWaitWin ()
		{
				if (!Constant.IS_LEVEL_FINISH) {
						Constant.IS_LEVEL_FINISH = true;
						yield return new WaitForSeconds (1.5f);
						displayMissionSuccessfulMenu ();
				}
		}

		/// <summary>
		/// Failure counterpart of doWaitWin, with the same single-use guard on IS_LEVEL_FINISH.
		/// </summary>
		IEnumerator doWait ()
		{
				if (!Constant.IS_LEVEL_FINISH) {
						Constant.IS_LEVEL_FINISH = true;
						yield return new WaitForSeconds (1.5f);
						displayMissionFailedMenu ();
				}
		}

		/// <summary>
		/// Only raises isplayingBeep. forMobile clears it whenever speed leaves the beep window.
		/// </summary>
		private void playBeepSound ()
		{
				if (!isplayingBeep) {
						isplayingBeep = true;
				}
		}

		void OnGUI ()
		{
		}
		
		public void startAircraftEngineSound ()
		{
				if (PlayerPrefManager.IsSoundEnabled ()) {
				}
		}

		public void setAircraftInitialPosition (Vector3 position)
		{
				transform.position = position;
		}

		/// <summary>
		/// Restores the start flag and speed from Constant without touching position or gameOver.
		/// </summary>
		public void setAircraftInitialValues ()
		{
				isPlaneStarted = Constant.AIRCRAFT_STARTED;
				speed = Constant.AIRCRAFT_INITIAL_SPEED;
		}

		/// <summary>
		/// Ctrl grows the afterburner's x scale by 1 per step up to 101, because the test is &lt;=
		/// 100 before adding. Shift shrinks it down to -1. With neither held it drifts toward 70.
		/// With both held, the +1 and -1 cancel. Example: at 100 with Ctrl held it becomes 101 and
		/// then stops.
		/// </summary>
		void adjustAfterBurner ()
		{
				if (afterBurner) {
						if (isCtrl) {
								if (afterBurner.transform.localScale.x <= 100f) {
										afterBurner.transform.localScale = (new Vector3 (afterBurner.transform.localScale.x + 1f, afterBurner.transform.localScale.y, afterBurner.transform.localScale.z));
								}
						}
						if (isShift) {
								if (afterBurner.transform.localScale.x >= 0f) {
										afterBurner.transform.localScale = (new Vector3 (afterBurner.transform.localScale.x - 1f, afterBurner.transform.localScale.y, afterBurner.transform.localScale.z));
								}
						}
						if (!isShift && !isCtrl) {
								if (afterBurner.transform.localScale.x > 70f) {
										if ((afterBurner.transform.localScale.x - 1f) <= 100f) {
												afterBurner.transform.localScale = (new Vector3 (afterBurner.transform.localScale.x - 1f, afterBurner.transform.localScale.y, afterBurner.transform.localScale.z));
										}
								} else if (afterBurner.transform.localScale.x < 70f) {
										if ((afterBurner.transform.localScale.x + 1f) >= 0f) {
												afterBurner.transform.localScale = (new Vector3 (afterBurner.transform.localScale.x + 1f, afterBurner.transform.localScale.y, afterBurner.transform.localScale.z));
										}
								}
						}
				}
		}

		/// <summary>
		/// Sets isBreak for the speed logic and tweens the visible brake parts over 8 seconds in
		/// local space. The two listed aircraft identifiers turn every tagged brake (-50 degrees
		/// for the second identifier, -90 for the first). Any other aircraft turns the single first
		/// tagged brake to +50.
		/// </summary>
		public void enableBrakes ()
		{
						isBreak = true;
						if (Constant.CURRENT_AIRCRAFT_IDENTIFIER == "Boeing_747b" || Constant.CURRENT_AIRCRAFT_IDENTIFIER == "A30a") {
								GameObject[] breakTags = GameObject.FindGameObjectsWithTag ("AircraftBrake");
								foreach (GameObject brake in breakTags) {
										if (Constant.CURRENT_AIRCRAFT_IDENTIFIER == "A30a") {
                                            if (brake)
												iTween.RotateTo (brake, iTween.Hash ("x", -50, "time", 8, "islocal", true));	//visible brake
										} else {
                                            if (brake)															//visible brake
												iTween.RotateTo (brake, iTween.Hash ("x", -90, "time", 8, "islocal", true));
										}
								}
						} else {
								GameObject brake = GameObject.FindGameObjectWithTag ("AircraftBrake");
                                if (brake)
								iTween.RotateTo (brake, iTween.Hash ("x", 50, "y", 0, "z", 0, "time", 8, "islocal", true));	//Visible Brake
						}
		}

		/// <summary>
		/// Clears isBreak and tweens the brake parts back to 0 over 8 seconds, using the same
		/// choice between all tagged brakes and a single one as enableBrakes.
		/// </summary>
		public void disableBrakes ()
		{
						isBreak = false;
						if (Constant.CURRENT_AIRCRAFT_IDENTIFIER == "Boeing_747b" || Constant.CURRENT_AIRCRAFT_IDENTIFIER == "A30a") {
								GameObject[] breakTags = GameObject.FindGameObjectsWithTag ("AircraftBrake");
								foreach (GameObject brake in breakTags) {
                                    if (brake)													//Visible
									iTween.RotateTo (brake, iTween.Hash ("x", 0, "time", 8, "islocal", true));
								}
						} else {
								GameObject brake = GameObject.FindGameObjectWithTag ("AircraftBrake");
                                if (brake)
								iTween.RotateTo (brake, iTween.Hash ("x", 0, "y", 0, "z", 0, "time", 8, "islocal", true));	//Visible
						}
		}

		/// <summary>
		/// Unlocks the next level only when the level just finished is the highest unlocked one in
		/// the current episode, whose number is 1-based. Example: entry 3 and current level 3
		/// become 4 and are saved; replaying level 2 leaves the entry at 3. Then it halts gameplay
		/// and switches to the level-complete state and sound.
		/// </summary>
		void displayMissionSuccessfulMenu ()
		{
				PlayerPrefManager.ReportLevelCompleted ();
				//if user play current new level then update 
				if (UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] == Constant.CURRENT_LEVEL) {
						UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] = Constant.CURRENT_LEVEL + 1;
						UserPrefs.Save ();
				}
				GameObject.Find ("Root").GetComponent<GamePlayScript> ().haltGame (true, true);
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LEVELSUCCESSSOUND, GameManager.GameState.LEVELCOMPLETE);
		}

		/// <summary>
		/// Mutes the engine audio, halts gameplay as a failure, and switches to the level-fail
		/// state and sound.
		/// </summary>
		void displayMissionFailedMenu ()
		{
				PlayerPrefManager.ReportLevelCompleted ();
				gameObject.GetComponent<AudioSource> ().volume = 0;
				GameObject.Find ("Root").GetComponent<GamePlayScript> ().haltGame (true, false);
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LEVELFAILSOUND, GameManager.GameState.LEVELFAIL);
		}

		private void aircraftTakeOff ()
		{
		}

		/// <summary>
		/// Setting IS_LEVEL_FINISH first makes repeated crash calls no-ops and blocks the landing
		/// win. gameOver 4 stops the control blocks and matches neither the force nor the restart
		/// branch. The failure menu is invoked directly after 3 seconds, because doWait would now
		/// see the flag already set.
		/// </summary>
		public void playCrashAnimationAndEndTheGame ()
		{
				if (!Constant.IS_LEVEL_FINISH) {
						Constant.IS_LEVEL_FINISH = true;
						gameOver = 4;
						speed = 50;
						Invoke ("displayMissionFailedMenu", 3f);
				}
		}

		/// <summary>
		/// Selects the local axis the tail flap turns around; rotateFlaps converts it into a unit Y
		/// or Z rotation.
		/// </summary>
		public enum RotationAxis
		{
				ZAxis = 0,
				YAxis = 1
		}
}
