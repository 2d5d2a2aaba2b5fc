/*
 * Drives the runner: forward motion, distance and score, lane switches, 90-degree corner turns,
 * jumping, sliding and reactions to tagged triggers. Nearly all state sits in static fields shared
 * with levelstats, GameStats, PlayerStateManager, ballRoll and VehicleSpawnScript, so values set
 * here are read or changed elsewhere. Update handles forward motion and effects;
 * CharacterMovement, rotationUp and jumpingJack are public and not called from this class. A turn
 * runs in order: a rotationTrigger opens the window, input or autoRotate queues a direction, the
 * 'rotate' trigger starts the spin, and a marker trigger re-arms turning.
 */
using UnityEngine;
using System.Collections;

public class PlayerManager: MonoBehaviour {
	/// <summary>
	/// Lane flags set by the lane triggers; CharacterMovement accepts a switch only from the lane
	/// whose flag is set.
	/// </summary>
	public static bool leftPath = false;
	public static bool rightPath = false;
	private bool leftRotate = false;
	private bool rightRotate = false;
	/// <summary>
	/// Set to start a lane change; CharacterMovement keeps lerping toward that lane until the flag
	/// is cleared, as by the matching lane trigger.
	/// </summary>
	public static bool rightMove = false;
	public static bool leftMove = false;
	private float timerMove = 0;
	private float actualSpeed = 0;
	/// <summary>
	/// Speed used for forward movement; resetValue replaces the initial 7 with 8, and hits and ball
	/// roll change it during a run.
	/// </summary>
	public static float playerSpeed = 7.0f;
	/// <summary>
	/// Reference speed for distance counting and the hit penalty; resetValue sets it to the same
	/// value as playerSpeed.
	/// </summary>
	public static float savePlayerSpeed = playerSpeed;
	public static float savePlSpeedSide = 4.0f;
	public float animSpeed = 5.0f;
	public float rotationSpeed = 9.0f;
	public float laneShiftSpeed = 0;
	/// <summary>
	/// Yaw limits checked by rotate_left and rotate_right so a spin stops instead of wrapping past
	/// 0 or 360.
	/// </summary>
	private float min_angle = 1;
	private float max_angle = 360;
	public static Transform leftLerpPath;
	public static Transform rightLerpPath;
	private bool StartTimerLeft = false;
	private bool StartTimerRight = false;
	private  Vector3 leftlerp;
	private Vector3 righLerp;
	/// <summary>
	/// Toggled on every queued turn; tells CharacterMovement whether the lanes differ along z
	/// (true) or along x (false).
	/// </summary>
	private bool swapLerpPos;
	public static float resetMeters = 0;
	public static float resetSpeed= 0;
	/// <summary>
	/// Distance since the last side hit or slide collider; copied into
	/// levelstats.WithOutCollisionmeters.
	/// </summary>
	public static float resetMetrForWC = 0;
	public GameObject explPrefab;
	private GameObject dupPre;
	public GameObject coinSpark;
	private GameObject dupSpark;
	private bool sparkBool;
	public GameObject hitPoof;
	public GameObject hitCrateBlast;
	private GameObject dupPoof;
	public GameObject scaryEffect;
	private GameObject dupEffect;
	
	public GameObject splashObj;
	public static bool fly = false;
	
	public static float timeToRotate = 0;
	/// <summary>
	/// True when a turn may be queued; cleared once one is queued and set again by a marker trigger
	/// or BackUP, so one corner yields one turn.
	/// </summary>
	private bool blockbutton = true;
	public static bool EnableToRotate = false;
	public static bool stopMovemeant = false;
	public static bool canRotate = false;
	public static bool diasableJump = false;
	
	private bool startrotatingright;
	private bool startrotatingleft;
	private float rotateAngle;
	
	private bool triggerleft;
	private bool triggerright;
	private Vector3 DirectionToMarker;	
	private Transform markerPositionleft1;
	private Transform markerPositionRight1;
	private Transform markerPositionleft2;
	private Transform markerPositionRight2;
	
	public static bool leftKeY = false;
	public static bool rightKey = false;
	
	public static bool SetActiveTarget = false;
	/// <summary>
	/// Index 0 queues a left turn and index 1 a right turn without player input.
	/// </summary>
	public static bool[] autoRotate = new bool[2];
	
	public static bool cameraRotation = false;
	float maxSlideDist = 0;
	public static float meterForwithoutCol = 0;
	
	//gravity
	private Vector3 moveDir = Vector3.zero;
	private float Gravity = 15;
	private float yspeed = 0;
	public float jumpSpeed = 5f;
	private float addspeed;
	
	private float differceRight = 0;
	private float differenceLeft = 0;
	private float differenceUp = 0;
	public float max_swipe = 100;
	float[] storeMousePos = new float[3];
	Vector2[] MousePos = new Vector2[4];
	Vector2[] finalmousePos = new Vector2[4];
	
	public GameObject TargetPointer;
	public GameObject targetRight;
	
	/************************************/
	private int randRotate = 0;
	public GameObject SkateBoard;
	
	
	/************************************/
	/************************************/
	private Transform BackUpPos;
	private float meters = 0;
	private float distanceTraveled = 0;
	
	public GameObject shadowObj;
	
	void Awake()
	{
		PreAwake();
	}
	
	/// <summary>
	/// Empty virtual hook run from Awake so a subclass can add setup.
	/// </summary>
	public virtual void PreAwake()
	{
		
	}
	
	void Start()
	{
		PreStart();
		
		rotateAngle = this.transform.rotation.eulerAngles.y;
		actualSpeed = playerSpeed;
		// actualSpeed reads playerSpeed before resetValue changes it; resetValue clears both lane
		// flags, so leftPath must be set after it.
		resetValue();//playerspeed rayfunc
		
		leftPath = true;
		
		distanceTraveled = 0;
	}
	
	/// <summary>
	/// Empty virtual hook run at the start of Start.
	/// </summary>
	public virtual void PreStart()
	{
		
	}
	
	void Update()
	{
		UpdatePerFrame();
		// Forward motion and distance advance only when the state is neither Collisions nor
		// DartDeath and the pausePush screen is active.
		if (PlayerStateManager.pInstance.GameState != ePlayerState.Collisions && 
			PlayerStateManager.pInstance.GameState != ePlayerState.DartDeath)
		{
			if (QuiManager.pInstance.IsScreenActive("pausePush"))
			{
				PlayerSkid();
				// The background clip is restarted whenever this AudioSource is silent, so it
				// repeats while this branch runs.
				if (!audio.isPlaying)
					audio.PlayOneShot(PlayerAudio.backGrnds);
				// No forward movement or distance while a turn spin is running, so the player
				// pivots in place.
				if (!startrotatingright && !startrotatingleft)
				{
					// Movement uses playerSpeed but distance uses savePlayerSpeed, so hits and
					// boosts change visible speed without changing counted meters.
					transform.Translate(Vector3.forward*Time.deltaTime*playerSpeed, Space.Self);
					resetMeters +=  Time.deltaTime;
					meters += Mathf.Ceil(savePlayerSpeed*resetMeters);
					// Score is twice the distance: distanceTraveled 50.3 gives score round(100.6)
					// = 101 and meters 50.
					levelstats.score = Mathf.Round(distanceTraveled * 2);
					distanceTraveled += savePlayerSpeed * Time.deltaTime;
					levelstats.meters = Mathf.Round( distanceTraveled);
					
					//distance traveled without collision
					resetMetrForWC +=  savePlayerSpeed*Time.deltaTime;
					levelstats.WithOutCollisionmeters = resetMetrForWC;
				}
			}
		}
		
		// With SetActiveTarget off the pointer is hidden and its TargetScript timer reset each
		// frame; with it on, the pointer copies targetRight's position and yaw.
		if (!SetActiveTarget)
		{
			TargetPointer.SetActive(false);
			TargetScript.changeTime = 0;
			TargetScript.dartMove = false;
		}
		
		if (SetActiveTarget)
		{
			GameStats.dartInst = true;
			TargetPointer.SetActive(true);
			TargetPointer.transform.position = new Vector3(targetRight.transform.position.x,targetRight.transform.position.y,targetRight.transform.position.z);
			TargetPointer.transform.localRotation = Quaternion.Euler(0,targetRight.transform.localEulerAngles.y,0);
		}
		
		if (GameStats.skatebool)
		{
			// The state is forced to SkateBoard every frame the flag is set; the board rides 0.07
			// below the player and faces the same yaw.
			PlayerStateManager.pInstance.SetPlayerState(ePlayerState.SkateBoard);
			SkateBoard.transform.position = new Vector3(transform.position.x,transform.position.y-0.07f,transform.position.z);
			SkateBoard.transform.localRotation = Quaternion.Euler(0,transform.eulerAngles.y,0);
		}
		else
		{
			// The board is parked at y 100 rather than disabled.
			SkateBoard.transform.position = new Vector3(0,100,0);
		}
		
		if (GameStats.BackUpPowerActivated)
		{
			// BackUP clears GameStats.BackUpPowerActivated, so it runs for one frame per
			// activation.
			BackUP();
		}
		
		if (PlayerStateManager.pInstance.GameState == ePlayerState.scary)
		{
			// The effect is created once per scary period and follows the player; leaving the
			// state destroys it and clears enteredToPower.
			if (dupEffect == null)
			{
				dupEffect = Instantiate(scaryEffect,transform.position,Quaternion.identity) as GameObject;
			}
			dupEffect.transform.position= new Vector3(transform.position.x,
			                                          transform.position.y,
			                                          transform.position.z);
		}
		else if (dupEffect != null)
		{
			Destroy(dupEffect);
			PlayerStateManager.enteredToPower = false;
		}
		
		//spark
		if (sparkBool)
		{
			// sparkBool is raised by a coin pickup; each spark lives 0.12 seconds.
			dupSpark = Instantiate(coinSpark,transform.position,Quaternion.identity) as GameObject;
			Destroy(dupSpark,0.12f);
			sparkBool = false;
		}
		
		//disable shadow
		if (GameStats.ballRollbool)
		{
			shadowObj.SetActive(false);
		}
		else
		{
			shadowObj.SetActive(true);
		}
	}
	
	/// <summary>
	/// Empty virtual hook run first in every Update.
	/// </summary>
	public virtual void UpdatePerFrame()
	{
		 
	}
	
	public void CharacterMovement()
	{
		// Lane paths are looked up on the current phase prefab every call, so they follow
		// whichever phase PhaseManager holds now.
		leftLerpPath = PhaseManager.PrefabPhase.transform.FindChild("leftpath"); 
		rightLerpPath = PhaseManager.PrefabPhase.transform.FindChild("rightPath");
		
		// When swapLerpPos is true the target keeps the player's x and y and takes the path's z;
		// otherwise it takes the path's x.
		if (swapLerpPos)
		{
	  		leftlerp = new Vector3(transform.position.x,transform.position.y,leftLerpPath.transform.position.z);
			righLerp = new Vector3(transform.position.x,transform.position.y,rightLerpPath.transform.position.z);
		}
		else
		{
			leftlerp = new Vector3(leftLerpPath.transform.position.x,transform.position.y,transform.position.z);
			righLerp = new Vector3(rightLerpPath.transform.position.x,transform.position.y,transform.position.z);
		}
		
		// Lane input is ignored inside a turn window; a right switch is accepted only from the
		// left lane, and a left switch only from the right lane.
		if (!EnableToRotate)
		{
			if(Input.GetKeyDown(KeyCode.D) || levelstats.swipe_right)
			{
				if(leftPath)
				{
					rightMove = true;
				}
			}
			if(Input.GetKeyDown(KeyCode.A) || levelstats.swipe_left)
			{
				if(rightPath)
				{
					leftMove = true;
				}
			}
		}
		
		if(!levelstats.disablePlayerMovenment)
		{
			// Each frame covers deltaTime*8 of the remaining gap, about 13% at 60 fps, so the
			// approach slows near the lane; once the target lane's flag is set, the pending swipe
			// is dropped.
			if (rightMove)
			{
				if(!rightPath)
				{
					transform.position=Vector3.Lerp(transform.position,  righLerp,Time.deltaTime*8);
				}
				else
				{
					levelstats.swipe_right = false;	
				}
			}
			
			if(leftMove)
			{
				if(!leftPath)
				{
					transform.position=Vector3.Lerp(transform.position, leftlerp,Time.deltaTime*8);
				}
				else
				{
					levelstats.swipe_left = false;
				}
			}
		}
	}
	
	//rotation
	public void rotationUp()
	{
		// Spin steps run before LRrotateFunc, so a spin it starts first moves on the next call.
		rotate_right();
		
		rotate_left();
		
		LRrotateFunc();
		
		// Auto-rotate requests survive only in scary auto-rotate mode.
		if(!GameStats.ScaryAutoRotate)
		{
			autoRotate[0] = false;
			autoRotate[1] = false;	
		}
		
		// Snaps a yaw just under 360 to 0, as can follow a right turn from 270.
		if (transform.rotation.eulerAngles.y > 359)
		{
			transform.rotation = Quaternion.Euler(new Vector3(0,0,0));
		}
		
		if(EnableToRotate) //enter the collider 
		{	
			// This accumulates speed times time, a distance rather than seconds: at
			// savePlayerSpeed 8 the threshold 3 is reached after 0.375 s.
			timeToRotate += savePlayerSpeed*Time.deltaTime; //we cant rotate less than 3 sec
			if (!levelstats.cameraRotation && !GameStats.ScaryAutoRotate)
			{
				if (Input.GetKeyDown(KeyCode.LeftArrow)|| levelstats.swipToTurnLeft)
				{
					// A left turn is refused while VehicleSpawnScript.rightTurn is set, a right
					// turn while leftTurn is set; queuing either removes any bonus phase.
					if (!VehicleSpawnScript.rightTurn)
					{
						leftKeY = true;//rotataing left	
						levelstats.swipToTurnLeft = false;
						timeToRotate = 0;
						
						if (VehicleSpawnScript.bonusPhase != null)
						{
							Destroy(VehicleSpawnScript.bonusPhase);
						}
					}
				}
				if (Input.GetKeyDown(KeyCode.RightArrow)|| levelstats.swipToTurnRight)
				{
					if (!VehicleSpawnScript.leftTurn)
					{
						rightKey = true;//rotataing right
						levelstats.swipToTurnRight = false;
						
						if (VehicleSpawnScript.bonusPhase != null)
						{
							Destroy(VehicleSpawnScript.bonusPhase);
						}
					}
				}
			}
			
			// After a spin starts, the next call picks the lane beyond the corner and closes the
			// window. Left turn: timeToRotate under 3 moves left, else right; right turn: under 3
			// moves right, else left. Both lane flags are cleared so the lane trigger sets the new
			// one.
			if(StartTimerLeft)
			{
				if(timeToRotate < 3) //timer after collider exit 
				{
					leftPath = false;
					rightPath = false;
					leftMove = true;
					EnableToRotate = false;
					StartTimerLeft = false;
					timeToRotate = 0;
					levelstats.swipe_left = false;
				}
				else
				{
					rightPath = false;
					rightMove = true;
					leftPath = false;
					EnableToRotate = false;
					StartTimerLeft = false;
					levelstats.swipe_left = false;
				}
			}
			else if(StartTimerRight)
			{
				if(timeToRotate < 3)
				{
					rightPath = false;
					rightMove = true;
					leftPath = false;
					EnableToRotate = false;
					StartTimerRight = false;
					levelstats.swipe_right = false;
				}
				else
				{
					leftPath = false;
					rightPath = false;
					leftMove = true;
					EnableToRotate = false;
					StartTimerRight = false;
					levelstats.swipe_right= false;
				}
			}
			
			// diasableJump stays set until a marker trigger clears it.
			if(timeToRotate > 15) //camera absorption
			{
				diasableJump = true;	
			}
			
			if(blockbutton) //to prevent multiple rotation
			{
				// Left target is current yaw minus 90. Since eulerAngles.y lies in [0,360), a
				// start of 0 gives -90, which the check below turns into 270; a start of 90 gives
				// 0.
				if(leftKeY || autoRotate[0])//rotataing left
				{
					GameStats.turning = true;
					autoRotate[0] = false;
					blockbutton =false;//to prevent multiple rotation
					rotateAngle = transform.rotation.eulerAngles.y-90f;
					levelstats.angleOfPlayer = -90;
					// The next phase is spawned as soon as the turn is queued, before the spin
					// begins.
					this.GetComponent<PhaseManager>().phase_spawn();
					
					if (rotateAngle <= -20)
					{
						rotateAngle = 270;
					}
					
					// Flips the lane axis used by CharacterMovement.
					if(!swapLerpPos)
					{
						swapLerpPos = true;	
					}
					else
					{
						swapLerpPos = false;	
					}
					
					leftKeY = false;
					rightKey = false;
					// The spin waits for canRotate from the 'rotate' trigger; LRrotateFunc turns
					// this flag into startrotatingleft.
					leftRotate = true;//from here lerping code in update starts
				}
			}
			if(blockbutton)
			{
				if(rightKey || autoRotate[1]) //rotataing right
				{
					GameStats.turning = true;
					// Right target is current yaw plus 90, so from 270 it is 360, a value
					// eulerAngles never reports; rotate_right handles that case.
					rotateAngle = transform.rotation.eulerAngles.y+90f;
					levelstats.angleOfPlayer = 90;
					this.GetComponent<PhaseManager>().phase_spawn();
					
					leftKeY = false;
					rightKey = false;
					blockbutton = false;
					
					autoRotate[1] = false;
					
					if(!swapLerpPos)
					{
						swapLerpPos = true;	
					}
					else
					{
						swapLerpPos = false;	
					}
					
					rightRotate = true; // from here lerping code in update start
					
				}
			}
		}
	}
	
	private void LRrotateFunc()
	{
		// Runs only after the 'rotate' trigger sets canRotate and clears it, so a queued turn
		// starts one spin; it also arms the lane timer read in rotationUp.
		if(canRotate)
		{
			cameraRotation = true;
			
			if(leftRotate)//if left
			{
				startrotatingleft = true;
				canRotate = false;
				leftRotate = false;
				StartTimerLeft = true;
			}
			
			if(rightRotate)//if right
			{
				startrotatingright = true;
				canRotate = false;
				rightRotate = false;
				StartTimerRight = true;
			}
		}
	}
	
	private void rotate_right()
	{
		if(startrotatingright)
		{
			// Turns rotationSpeed degrees per call, not scaled by Time.deltaTime, so spin duration
			// depends on frame rate.
			transform.Rotate(new Vector3(0,rotationSpeed,0));
			
			// With rotationSpeed 9 the threshold is 343: from 270 the yaw goes 279 through 342,
			// then 351, and at 351 one more step wraps it to 0 and ends the spin, since a target
			// of 360 is never met.
			if(transform.localRotation.eulerAngles.y >= (360-2*rotationSpeed+1))
			{
				transform.Rotate(new Vector3(0,rotationSpeed,0));
				startrotatingright = false;
			}
			// Usual stop: from 0 toward 90 the steps reach 90 and the yaw is snapped exactly to
			// the target.
			if(transform.rotation.eulerAngles.y >= rotateAngle || transform.rotation.eulerAngles.y >= max_angle)
			{
				startrotatingright = false;
				transform.eulerAngles = new Vector3(0,rotateAngle,0);
			}
		}
	}
	
	private void rotate_left()
	{
		if(startrotatingleft)
		{
			transform.Rotate(new Vector3(0,-rotationSpeed,0));
			
			// Stops at the target or within 1 degree of 0: from 90 toward 0 the steps 81 through 0
			// end with a snap to 0; from 0 toward 270 the first step wraps to 351 and the spin
			// continues down to 270.
			if(transform.rotation.eulerAngles.y <= rotateAngle || transform.rotation.eulerAngles.y <= min_angle)
			{
				startrotatingleft = false;
				transform.eulerAngles = new Vector3(0,rotateAngle,0);
			}
		}
	}
	//collider function
	void OnTriggerEnter(Collider obj)
	{
		
		switch(obj.gameObject.tag)
		{
		// Lets a queued turn begin its spin and hides the dart target.
		case "rotate":
			canRotate = true;
			SetActiveTarget = false;
			break;
			
		case "phaseloop":
			//do something when the character crosses and enters the 2nd phase's enter trigger
			
			if(GameStats.ScaryAutoRotate)//when easy mode
			{
				if(!levelstats.cameraRotation)
				{
					randRotate = Random.Range(0,2);
					autoRotate[randRotate] = true;
				}
				else
				{
					autoRotate[0] = true;
				}
				if(VehicleSpawnScript.leftTurn)//hardcoded values for refactoring
				{
					autoRotate[0] = true;
					autoRotate[1] = false;
				}
				else if(VehicleSpawnScript.rightTurn)
				{
					autoRotate[1] = true;
					autoRotate[0] = false;
				}
			}
			else if(levelstats.enableAutoRotate)//simple mode
			{
				leftKeY = true;
			}
			break;
			
		case "rotationTrigger":
			EnableToRotate = true;//on collision call this value in turn to true
			stopMovemeant = true;	
			
			SetActiveTarget = false; // dartbooster script for target	
			// Pending lane swipes are dropped on entering a turn window.
			levelstats.swipe_left = false;	
			levelstats.swipe_right = false;
			break;
		
		case "lmarker1":
		case "rmarker1":
		case "lmarker2":
		case "rmarker2":
		
			// Marker triggers end the turn cycle: jumping is allowed again, blockbutton re-armed,
			// and with camera rotation on the player is moved to the marker's position.
			diasableJump = false;
			
			if(levelstats.cameraRotation)
			{
				gameObject.transform.localPosition = new Vector3(obj.gameObject.transform.position.x,
					obj.gameObject.transform.position.y,
					obj.gameObject.transform.position.z);
			}
			
			blockbutton = true;//to allow player to rotate
			break;
			
		case "slidecollider":
			// Only a player in Normal state starts a slide here.
			if (PlayerStateManager.pInstance.GameState == ePlayerState.Normal)
			{
				GameStats.slide = true;//starting slide coroutine
				SetActiveTarget = true;
				resetMetrForWC = 0;
			}
			break;
			
		case "coins":
			Destroy(obj.gameObject);
			// The spark itself is spawned in the next Update through this flag.
			sparkBool = true;
			
			levelstats.Coins++;
			audio.PlayOneShot(PlayerAudio.CoinStaticSound);
			Destroy(dupSpark,0.12f);
			break;
			
		case "slowColliders":
			// Side hits are ignored in scary auto-rotate mode. A hit reverses a lane change in
			// progress, sending the player back toward the lane they left, and resets the
			// no-collision distance.
			if (!GameStats.ScaryAutoRotate)
			{
				if(PlayerStateManager.pInstance.GameState == ePlayerState.Normal ||
					PlayerStateManager.pInstance.GameState == ePlayerState.SkateBoard ||
					PlayerStateManager.pInstance.GameState == ePlayerState.Roll)
				{
					audio.PlayOneShot(PlayerAudio.HitSides);
					
					if(!PlayerStateManager.enteredToPower)
					{
						SetActiveTarget = true;
					}
					
					resetMetrForWC = 0;
					
					if(leftMove)
					{
						leftMove = false;
						rightMove = true;
						rightPath = false;
						levelstats.swipe_left = false;
					}
					else if(rightMove)
					{
						rightMove = false;
						leftMove = true;
						leftPath = false;
						levelstats.swipe_right = false;
					}
					
					// A hit takes 3 off the normal speed once; more hits before cameraPath restores
					// it take no more.
					actualSpeed = savePlayerSpeed;
					
					// With savePlayerSpeed 8, a first hit takes 8 to 5; a second hit tests 5 > 5
					// and leaves 5.
					if(playerSpeed > actualSpeed - 3)
					{
						playerSpeed-=3;	
					}
				}
			}
			break;
			
		case "vehicle_T":
		case "crates":
			// A poof appears unless invisible. On a skateboard the obstacle is moved to y 1000 and
			// PlayerStateManager.time is set past powerTime; in scary mode it explodes and is
			// moved away too.
			if(PlayerStateManager.pInstance.GameState != ePlayerState.Invisible )
			{
				dupPre = Instantiate(hitPoof,transform.position,Quaternion.identity)as GameObject;
			}
			if(PlayerStateManager.pInstance.GameState == ePlayerState.SkateBoard)
			{
				obj.transform.position = new Vector3(0,1000,0);
				PlayerStateManager.time = levelstats.powerTime+2;
			}
			
			if(GameStats.ScaryAutoRotate)
			{
				dupPre = Instantiate(explPrefab,obj.transform.position,Quaternion.identity)as GameObject;
				
				obj.transform.position = new Vector3(0,1000,0);
			}
			
			Destroy(dupPre,2);
			break;
			
		case "slideobstacle":
			// Slide, scary and Roll states survive these obstacles; any other state switches to
			// Collisions and loses the skateboard.
			if(PlayerStateManager.pInstance.GameState != ePlayerState.Slide &&
				PlayerStateManager.pInstance.GameState != ePlayerState.scary &&
				PlayerStateManager.pInstance.GameState != ePlayerState.Roll )
			{
				PlayerStateManager.pInstance.SetPlayerState(ePlayerState.Collisions);
				GameStats.skatebool = false;
			}
			break;
			
		case "endblock":
			// End blocks and water always switch to Collisions after clearing invisibility and
			// skateboard, which stops forward motion in Update.
			GameStats.invisibleOn = false;
			GameStats.skatebool = false;
			PlayerStateManager.pInstance.SetPlayerState(ePlayerState.Collisions);
			break;
			
		case "watercollider":
			GameStats.invisibleOn = false;
			GameStats.skatebool = false;
			PlayerStateManager.pInstance.SetPlayerState(ePlayerState.Collisions);
			// The splash is placed 0.3 units lower on x than the player, its z rotation set to the
			// negative of the player's yaw, then setSettings is called on its SpriteSheet.
			splashObj.transform.position = new Vector3(transform.position.x-0.3f,
			                                           transform.position.y,
			                                           transform.position.z);
			splashObj.transform.localRotation = Quaternion.Euler(splashObj.transform.eulerAngles.x, splashObj.transform.eulerAngles.y,-transform.eulerAngles.y);
			
			
			splashObj.GetComponent<SpriteSheet>().setSettings();
			break;
			
		case "leftpath":
			// Arriving in a lane counts only if not moving toward the other lane; it sets that
			// lane's flag and ends the pending move.
			if(!rightMove)//prevents wrong input
			{
				leftPath=true;
				leftMove=false;
				rightPath=false;
			}
		
			break;
			
		case "rightpath":
			if(!leftMove)//prevents wrong input
			{
				rightPath=true;
				rightMove=false;
				leftPath=false;
			}
		
			break;
			
		case "lean":
			// Copies the lean object's pitch while keeping the player's yaw and roll.
			gameObject.transform.rotation = Quaternion.Euler(new Vector3(obj.transform.eulerAngles.x,transform.eulerAngles.y,transform.eulerAngles.z));
			fly = false;
			
			break;	
		case "fly":
			// Flying is enabled only in scary or Roll state.
			if(PlayerStateManager.pInstance.GameState == ePlayerState.scary ||
			PlayerStateManager.pInstance.GameState == ePlayerState.Roll)
			{
				fly = true;
			}
			break;
		}
		
		// Ball roll smashes obstacles.
		if(GameStats.ballRollbool)
		{
			// Ball roll explodes vehicles, moving them to y 1000 and setting ballRoll.tempTimer
			// above powerTime so ballRoll ends the roll on its next update; crates are destroyed
			// instead.
			switch(obj.gameObject.tag)
			{
			case "vehicle_T":
				dupPre = Instantiate(explPrefab,obj.transform.position,Quaternion.identity)as GameObject;
				obj.transform.position = new Vector3(0,1000,0);
				ballRoll.tempTimer = levelstats.powerTime+1;

				break;
				
			case "crates":
				DestroyObject(obj.gameObject);
				dupPre = Instantiate(explPrefab,obj.transform.position,Quaternion.identity)as GameObject;
				break;
			}
		}
		
		// Whatever effect dupPre last holds is removed after 1 second.
		Destroy(dupPre,1);
		
		// Outside scary mode, crates switch Normal, jump or Slide players to Collisions and cancel
		// any pending spin; other states meet crates only through the cases above.
		if(!GameStats.ScaryAutoRotate)
		{
			if(PlayerStateManager.pInstance.GameState == ePlayerState.Normal ||
				PlayerStateManager.pInstance.GameState == ePlayerState.jump ||
				PlayerStateManager.pInstance.GameState == ePlayerState.Slide)
			{
				if(obj.gameObject.tag == "crates")
				{
					PlayerStateManager.pInstance.SetPlayerState(ePlayerState.Collisions);
					GameStats.skatebool = false;
					canRotate = false;
				}
			}
		}
	}
	
	void OnTriggerExit(Collider obj)
	{
		// The exit check matches the object's name, while OnTriggerStay matches its tag.
		if (obj.gameObject.name == "rotationTriggerStay")
		{
			canRotate = false;
			stopMovemeant = false;
		}
	}
	
	void OnTriggerStay (Collider other) 
	{
		if (other.gameObject.tag == "rotationTriggerStay")
		{
			// Keeps levelstats.enableSlerp off for as long as the player stays inside.
			levelstats.enableSlerp = false;
		}
	}
	
	//jump
	public void jumpingJack()
	{
		CharacterController controller = GetComponent<CharacterController>();
		// While grounded, the state returns to Normal each call unless Collisions, DartDeath,
		// scary or ball rolling, which ends a jump on landing.
		if (controller.isGrounded)
		{
			yspeed = 0;
			
			if(PlayerStateManager.pInstance.GameState != ePlayerState.Collisions && 
			   PlayerStateManager.pInstance.GameState != ePlayerState.DartDeath &&
			   PlayerStateManager.pInstance.GameState != ePlayerState.scary &&
			   !GameStats.ballRollbool)
			{
				PlayerStateManager.pInstance.SetPlayerState(ePlayerState.Normal);
			}
			
			if (Input.GetButtonDown ("Jump") || levelstats.Jump == true)
			{
				levelstats.Jump = false;
				levelstats.skid = false;
				
				// A jump is accepted from Normal or while startBlinking, never during a slide.
				if (PlayerStateManager.pInstance.GameState == ePlayerState.Normal || 
				    PlayerStateManager.startBlinking)
				{
					
					if(!GameStats.slide)
					{
						PlayerStateManager.pInstance.SetPlayerState(ePlayerState.jump);
						yspeed = jumpSpeed;
					}
					
				}
			}
			
		}
		else
		{
			// reset 
			leftMove = false;
			rightMove = false;
		}
		// Gravity applies every call, grounded or not, so a grounded controller keeps moving down
		// into the ground. With jumpSpeed 5 and Gravity 15 the rise lasts about 0.33 s and peaks
		// near 0.83 units; moveDir has no x or z, so forward motion comes only from Translate.
		yspeed -= Gravity * Time.deltaTime;
		moveDir.y = yspeed;
		controller.Move(moveDir * Time.deltaTime);
	}
	
	//skid
	public void PlayerSkid()
	{
		// A slide starts only from Normal, and the coroutine starts only on the call that makes
		// that switch; in any other state the skid request is dropped while GameStats.slide stays
		// set.
		if(GameStats.slide || levelstats.skid)
		{
			if(PlayerStateManager.pInstance.GameState == ePlayerState.Normal)
			{
				PlayerStateManager.pInstance.SetPlayerState(ePlayerState.Slide);
				StartCoroutine("skidCoroutine");
			}
			else
			{
				levelstats.skid = false;
			}
		}
	}
	
	/// <summary>
	/// Restores all shared flags to a fresh-run state; playerSpeed, savePlayerSpeed and
	/// rayCastDestroy.saveSpeed become 8 and the side speed 3.
	/// </summary>
	public static void resetValue()
	{
		PlayerStateManager.pInstance.SetPlayerState(ePlayerState.Normal);
		leftPath = false;
		rightPath = false;
		rightMove = false;
		leftMove = false;
		leftKeY = false;
		rightKey = false;
		playerSpeed = 8;
		savePlayerSpeed = playerSpeed;
		rayCastDestroy.saveSpeed = playerSpeed;
		savePlSpeedSide = 3; 
		EnableToRotate = false;
		stopMovemeant = false;
		canRotate = false;
		SetActiveTarget = false;
		autoRotate[0] = false;
		autoRotate[1] = false;
		resetMetrForWC  = 0;
		VehicleSpawnScript.leftTurn = false;
		VehicleSpawnScript.rightTurn = false;
		
		levelstats.cameraRotation = false;
		levelstats.disablePlayerMovenment = false;
		
		levelstats.Jump = false;
		levelstats.destroyAll = false;
		
		
		resetMeters = 0;
		levelstats.Coins = 0;
		
		levelstats.enableSlerp = false;
		
		levelstats.enteredToPower = false;
		
		GameStats.invisibleOn = false;
		
		GameStats.ballRollbool = false;
		ballRoll.tempTimer = levelstats.powerTime+1;
		
		GameStats.ScaryAutoRotate = false;
		GameStats.slide  = false;
		
		InGameHud.displayBackup = false;
		
		levelstats.swipe_left = false;
		levelstats.swipe_right = false;
		
		levelstats.swipToTurnLeft = false;
		levelstats.swipToTurnRight = false;
		levelstats.enableAutoRotate = false;
		
		levelstats.cameraRotation = false;
	}
	
	/// <summary>
	/// Moves the player to the current phase's backUpPos child facing its yaw, clears any pending
	/// turn and turns invisibility on. ballRoll.tempTimer above powerTime makes the roll timer
	/// expire, and InvisibleModeScript.tempTimer is set to powerTime minus 1.
	/// </summary>
	public void BackUP()
	{
		canRotate = false;
		blockbutton = true;	
		EnableToRotate = false;
		stopMovemeant = false;
		leftRotate = false;
		rightRotate = false;
		SetActiveTarget = false;
		GameStats.invisibleOn = true;
		rayCastDestroy.cast = false;
		levelstats.swipToTurnLeft = false;
		levelstats.swipToTurnRight = false;
		
		BackUpPos = PhaseManager.PrefabPhase.transform.FindChild("backUpPos"); 
		transform.position = new Vector3(BackUpPos.transform.position.x,BackUpPos.transform.position.y,BackUpPos.transform.position.z);
		transform.localRotation = Quaternion.Euler(0,BackUpPos.transform.eulerAngles.y,0);
		PlayerStateManager.pInstance.SetPlayerState(ePlayerState.Normal);
		GameStats.BackUpPowerActivated = false;
		
		ballRoll.tempTimer = levelstats.powerTime+1;
		InvisibleModeScript.tempTimer = levelstats.powerTime-1;
		GameStats.BackUpPowerActivated = false;
	}
	
	/// <summary>
	/// After 1 second clears both slide flags and returns to Normal unless the state became
	/// Collisions or DartDeath meanwhile.
	/// </summary>
	private IEnumerator skidCoroutine()
	{
		yield return new WaitForSeconds(1);
		levelstats.skid = false;
		GameStats.slide = false;
		if(PlayerStateManager.pInstance.GameState != ePlayerState.Collisions &&
		PlayerStateManager.pInstance.GameState != ePlayerState.DartDeath)
		{
			PlayerStateManager.pInstance.SetPlayerState(ePlayerState.Normal);
		}
	}
}
