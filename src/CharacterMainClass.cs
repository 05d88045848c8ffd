/*
 * Drives a lane-based runner character. A coroutine loop, started after a short delay, moves the
 * character each frame and turns state changes into animator triggers, sounds and collider
 * changes. Each frame it drops a ray probe to ground level under the character and casts forward
 * to find curve and barricade markers. It then either hands movement to hoMoveScript for a curve
 * or moves straight with its own gravity. Lane switches tween the object 3.8 units sideways within
 * three lanes, and most game-wide flags are read from and written to PlayerManager.Instance.
 */
using UnityEngine;
using System.Collections;

public class CharacterMainClass : MonoBehaviour {

	public enum CharacterState {
		Idle,
		Running,
		Sliding,
		Jumping,
		JumpRight,
		JumpLeft,
		FrontDie,
		None,
		BackDie,
		Drown,
		FallDown,
		GetHit,
		FastRun,
		BikeRide,
		BikeSwerveRight,
		BikeSwerveLeft,
		BikeToMan,
		ManToBike,
		BikeWithThump,
		CurveTurn

	};

	public enum CharacterType{
		Player = 1,
		Thief = 2
	};

	/// <summary>
	/// ChangeAnimation runs only on frames where currentState differs from prevState. It copies
	/// currentState into prevState first, so any state it assigns inside its switch is handled
	/// again on the next frame.
	/// </summary>
	public CharacterState currentState;
	private CharacterState prevState;
	public CharacterController characterController;

	/// <summary>
	/// Set while sliding. While true, a lane change still moves the character but plays no turn or
	/// swerve animation. Stand clears it.
	/// </summary>
	private bool shouldRestrictSideMovement = false;
	
	public CharacterType characterType;
	
	[HideInInspector]
	public float health;
	[HideInInspector]
	public float ronMaxHealth;
	[HideInInspector]
	public float thiefMaxHealth;
	public float playerDamageValue;
	public float thiefDamageValue;

	public float gravity;	
	public float jumpValue;
	
	private Vector2 currentPos;
	public Animator animator;	
	public Transform childRayCastObject;
    /// <summary>
    /// Lane index kept between -1 and 1. RightMove and LeftMove step it, and ResetCurve overwrites
    /// it.
    /// </summary>
    protected int playerMoveCount = 0;
	
	private Vector3 groundPosition;

	[HideInInspector]
	public bool isMoveRight;

	[HideInInspector]
	public bool isMoveLeft;

	private bool rayGotHit;	
	protected bool isInPowerUpActiveMode;

	public hoMove hoMoveScript;
	
	/// <summary>
	/// State that Stand and BackToRunMode return to instead of Running whenever it is not None.
	/// </summary>
	protected CharacterState powerUpState = CharacterState.None;
	protected bool isFastRun = false;

	private Vector3 moveDir = Vector3.zero;

	/// <summary>
	/// Value of the shared jump counter at which the next special jump plays. It starts at 7 and
	/// SlowMotionJumpCallCount rerolls it.
	/// </summary>
	private int playerJumpCount = 7;
	private int playerBikeWheeliCount = 2;
	/// <summary>
	/// Awake overwrites this with the controller's height, so it holds the height that Stand and
	/// PlayerStartStand restore.
	/// </summary>
	public float crouchHeight = 2f;
	
	public bool swingMode = false;
	private bool isTurnLeft = false;

	/// <summary>
	/// Non-player characters start running on their own 0.5 seconds after enabling, while the
	/// player waits for OnStartRun.
	/// </summary>
	public virtual void OnEnable(){
		powerUpState = CharacterState.None;
		if (characterType != CharacterType.Player) {
			StartCoroutine(WaitAndUpdate(0.5f));
		}
	}

	public virtual void Start(){
		powerUpState = CharacterState.None;
	}

	public virtual void OnStartRun(){		
		StartCoroutine(WaitAndUpdate(0.5f));		
	}
	private void Awake()
	{ 
		crouchHeight = characterController.height;   
	}

	/// <summary>
	/// After the delay, this starts the run animation, re-enables touch input, starts the per-frame
	/// UpdateAction loop and marks the run as started in PlayerManager.
	/// </summary>
	System.Collections.IEnumerator WaitAndUpdate (float delay) {		
		yield return new WaitForSeconds(delay);
		animator.SetTrigger ("RunV1");
		TouchController.Instance.isInputsDisabled = false;
		StartCoroutine (UpdateAction ());
        PlayerManager.Instance.playerStartRun = true;
	}

	/// <summary>
	/// Loops once per frame for the life of this component. Nothing moves or animates while
	/// PlayerManager reports death, and movement also waits for playerStartRun.
	/// </summary>
	System.Collections.IEnumerator UpdateAction () {
	    while (true) {
			if(!PlayerManager.Instance.isDead)
			{
				if(PlayerManager.Instance.playerStartRun)
				{
					// The probe must be repositioned before MoveForward casts from it.
					MoveParent();
					MoveForward();
				}

				if (currentState != prevState) {				
					ChangeAnimation ();
				}
			}
	 	    yield return 0;
	    }
	}

	System.Collections.IEnumerator startRunIenum (float duration) {
		yield return new WaitForSeconds (duration);
	}

	private void RandomAnimationPlay(string animationName)
	{
		animator.SetTrigger (animationName);	
	}

	/// <summary>
	/// Adds 1 per call while the speed is below maxSpeedMove, skipping bike mode, pause and death.
	/// The first call at or above the maximum cancels pending invokes of this method. Because the
	/// step is fixed, a speed of 19.5 with a maximum of 20 becomes 20.5.
	/// </summary>
	public void PlayerSpeedIncreaseMode()
	{
		if (PlayerManager.Instance.speedMove < PlayerManager.Instance.maxSpeedMove) {
			if(!PlayerManager.Instance.isBikemode && !PlayerManager.Instance.pause  && !PlayerManager.Instance.isDead)
			{
				PlayerManager.Instance.speedMove+= 1f;
			}
		}
		else
		{
			CancelInvoke ("PlayerSpeedIncreaseMode");
		}
	}

	private void ChangeAnimation () {		
		prevState = currentState;	
		// Random.Range with integers excludes the upper bound, so this is 0, 1 or 2.
		int animationRandomNum = Random.Range (0,3);
		switch (currentState) {		
			case CharacterState.Idle:	
				animator.SetTrigger ("Idle");
				// Idle is transient: after its trigger the state becomes Running, so the next
				// frame plays the running sound.
				currentState = CharacterState.Running;
				break;	
			case CharacterState.Running:
				SoundManeger.Instance.playerSoundManager.PlayRunningSound();
				break;
			case CharacterState.Jumping:
				if(!PlayerManager.Instance.isBikemode)
				{
					SlowMotionJumpCallCount(animationRandomNum);
					SoundManeger.Instance.playerSoundManager.PlaySound("jumpSound");
				}
				else
				{
					// On the bike, a jump becomes a wheelie only when no curve is underway, the
					// bike bar is not empty and no wheelie is running. Stand resets the state so
					// the next input registers as a change.
					if(!PlayerManager.Instance.isMoveLeftRight && !PlayerManager.Instance.isBikeVerticalBarZero
					   && !PlayerManager.Instance.isBikeWheeling )
					{
						Stand ();
						SlowMotionBikeWheeliCount();
					}
				}
				break;
			case CharacterState.Sliding:
				if(!PlayerManager.Instance.isBikemode)
				{
					StartSlideEnableEvent ();
					// Values 0 and 1 both give SlideV1, so it plays two times in three.
					if(animationRandomNum == 1)
					{
						RandomAnimationPlay("SlideV1");
					}
					else if(animationRandomNum == 2)
					{
						RandomAnimationPlay("SlideV2");		
					}
					else
					{
						animator.SetTrigger ("SlideV1");
					}
					SoundManeger.Instance.playerSoundManager.PlaySound("slidingSound");
				}
				else
				{
					if(!PlayerManager.Instance.isMoveLeftRight && !PlayerManager.Instance.isBikeVerticalBarZero 
					   && !PlayerManager.Instance.isBikeWheeling)
					{
						Stand ();
						SlowMotionBikeWheeliCount();
					}	
				}
				break;
			case CharacterState.JumpLeft:
				if (characterType == CharacterType.Player) {
					// During a curve the side input is dropped by moving to None. This also lets a
					// later JumpLeft register as a fresh change.
					if(PlayerManager.Instance.isMoveLeftRight)
					{
						currentState = CharacterState.None;
					}
					else
					{
						LeftMove ();
						// LeftMove has already set the state to Running. The turn animation is
						// skipped while airborne or sliding, even though the lane move still
						// happened.
						if (characterController.isGrounded && !shouldRestrictSideMovement) {			
							if(!PlayerManager.Instance.isBikemode)
							{
								animator.SetTrigger ("LeftTurnV1");
							}
							else
							{
								if(!PlayerManager.Instance.isBikeVerticalBarZero)
								{
									Stand();
									animator.SetTrigger("LeftSwerveBike");
									// LeftSwipeBikeParticle switches the particle object off again
									// after one second.
									PlayerManager.Instance.playerControllerObjRef.LeftSwipeParticleEffects.SetActive(true);
									StartCoroutine(LeftSwipeBikeParticle(1f));

								}
							}
				
						}
					}

				}
				break;			
			case CharacterState.JumpRight:
				if (characterType == CharacterType.Player) {
					if(PlayerManager.Instance.isMoveLeftRight)
					{
						currentState = CharacterState.None;
					}
					else
					{
						RightMove ();
						if (characterController.isGrounded && !shouldRestrictSideMovement) {
				
							if(!PlayerManager.Instance.isBikemode)
							{
								animator.SetTrigger ("RightTurnV1");
							}
							else
							{
								if(!PlayerManager.Instance.isBikeVerticalBarZero)
								{
									Stand();
									animator.SetTrigger("RightSwerveBike");
									PlayerManager.Instance.playerControllerObjRef.RightSwipeParticleEffects.SetActive(true);
									StartCoroutine(RightSwipeBikeParticle(1f));
								}
							}
						}
					}
				}
				break;
			case CharacterState.CurveTurn:
				animator.SetTrigger ("DieV2");
				break;
			case CharacterState.FrontDie:
				// 1 gives FallDown, 2 gives FrontDieV2 and 0 gives FrontDieV3.
				if(animationRandomNum==1)
				{
					animator.SetTrigger ("FallDown");
				}
				else if(animationRandomNum==2)
				{
					animator.SetTrigger ("FrontDieV2");
				}
				else
				{	
					animator.SetTrigger ("FrontDieV3");
				}
				break;		
			case CharacterState.BackDie:
				animator.SetTrigger ("DieV2");
				break;
			case CharacterState.FallDown:
				if(!PlayerManager.Instance.isBikemode)
				{		
					animator.SetTrigger ("FallDown");	
				}
				break;
			case CharacterState.Drown:
				if(!PlayerManager.Instance.isBikemode)
				{
					animator.SetTrigger ("Drown");
				}
				break;		
			case CharacterState.GetHit:
				// GetHit plays its trigger and falls back to Running; FastRun below goes straight
				// to Running.
				animator.SetTrigger ("GetHit");
				currentState = CharacterState.Running;	
				break;
			case CharacterState.FastRun:
				currentState = CharacterState.Running;
				break;
			case CharacterState.BikeRide:
				animator.SetTrigger("BikeRide");
				break;
			case CharacterState.ManToBike:
				animator.SetTrigger("ManToBike");
				break;
			case CharacterState.BikeToMan:
				animator.SetTrigger("BikeToJumb");
				break;
			case CharacterState.BikeWithThump:
				animator.SetTrigger("RiderTurnBackV1");
				break;
			default:
			break;
		}
	}

	public IEnumerator LeftSwipeBikeParticle(float duration)
	{
		yield return new WaitForSeconds (duration);
		PlayerManager.Instance.playerControllerObjRef.LeftSwipeParticleEffects.SetActive (false);
	}

	public IEnumerator RightSwipeBikeParticle(float duration)
	{
		yield return new WaitForSeconds (duration);
		PlayerManager.Instance.playerControllerObjRef.RightSwipeParticleEffects.SetActive (false);
	}

	/// <summary>
	/// Places the ray probe directly below the character at world height 0, keeping the probe's own
	/// rotation, so CheckRay casts forward from ground level.
	/// </summary>
	private void MoveParent() {	
		groundPosition = transform.position;		
		groundPosition.y = 0;
		childRayCastObject.position = groundPosition;	
	}

	/// <summary>
	/// Casts 10 units forward from the probe and reacts by collider name. A RayLeftMain or
	/// RayRightMain hit starts a curve only once, latched by rayGotHit until ResetCurve. It flags
	/// the curve in PlayerManager, passes the current speed to hoMoveScript, sets lane 1, angles
	/// the camera for the player and sets the one-shot direction flag that MoveForward consumes.
	/// Barricade hits set the lane on every frame they are seen.
	/// </summary>
	public void CheckRay()
	{	
		RaycastHit hit = new RaycastHit();
		
		Ray ray = new Ray(childRayCastObject.position, childRayCastObject.forward);
		
		if(Physics.Raycast(ray, out hit, 10f))
		{
			if(hit.collider.name == "RayLeftMain")
			{
				if(!rayGotHit)
				{	
					PlayerManager.Instance.isMoveLeftRight = true;
					hoMoveScript.speed = PlayerManager.Instance.speedMove;
					PlayerManager.Instance.playerLane = 1;
					if(characterType == CharacterType.Player)
					{
						CameraController.Instance.LeftAngle();
					}
					isMoveRight = false;
					isMoveLeft = true;
					rayGotHit = true;
				}			
			}
			else if(hit.collider.name == "RayRightMain")
			{
				if(!rayGotHit)
				{
					PlayerManager.Instance.isMoveLeftRight = true;
					hoMoveScript.speed = PlayerManager.Instance.speedMove;
					PlayerManager.Instance.playerLane = 1;
					if(characterType == CharacterType.Player)
					{	
						CameraController.Instance.RightAngle();
					}
					isMoveLeft = false;
					isMoveRight = true;
					rayGotHit = true;
				}			
			}
			else if (hit.collider.name == "barricadeRight") {
				PlayerManager.Instance.playerLane = 1;
			}
			else if (hit.collider.name == "barricadeLeft") {
				PlayerManager.Instance.playerLane = 2;
			}
		}
	}

	/// <summary>
	/// Ends a curve: it snaps the character to the given transform, sets the lane index, clears the
	/// curve latches and flags, and re-enables input. Two seconds later it clears
	/// isBikeToManKeepInTrack.
	/// </summary>
	public void ResetCurve(Transform trans , int _playerMoveCount)
	{
		CameraController.Instance.Idle ();
		currentState = CharacterState.None;
		moveDir = transform.TransformDirection (Vector3.forward);
		moveDir *= PlayerManager.Instance.speedMove;

		rayGotHit = false;	
		isMoveRight = false;
		isMoveLeft = false;
		TouchController.Instance.isInputsDisabled = false;
		playerMoveCount = _playerMoveCount;
		transform.rotation = trans.rotation;
		transform.position = trans.position;

		PlayerManager.Instance.isMoveLeftRight = false;
		StartCoroutine("isCurveEndInsertBlock");
	}

	IEnumerator isCurveEndInsertBlock(){
		yield return new WaitForSeconds (2f);
		PlayerManager.Instance.isBikeToManKeepInTrack = false;
	}


	/// <summary>
	/// A direction flag set by CheckRay is consumed on the next call and hands the path to
	/// hoMoveScript. On that frame the character is not moved straight.
	/// </summary>
	protected void MoveForward() {	
		CheckRay ();		
		if(isMoveLeft)
		{	
			isMoveLeft =false;
			hoMoveScript.AssigenPathContainerLeft();
		}
		else if(isMoveRight)
		{	
			isMoveRight = false;
			hoMoveScript.AssigenPathContainerRight();
			
		}
		else
		{
			MoveForwardStraight();
		}				
	}

	private void MoveForwardStraight()
	{		

		// Horizontal velocity is rebuilt only on the ground, so once airborne the character keeps
		// the horizontal velocity it had when it left the ground.
		if (characterController.isGrounded) {
			moveDir = transform.TransformDirection (Vector3.forward);
			moveDir *= PlayerManager.Instance.speedMove;
			// A jump starts only on the ground, on foot and outside a curve.
			if (currentState == CharacterState.Jumping && !PlayerManager.Instance.isBikemode && !PlayerManager.Instance.isMoveLeftRight) {			
				Jump ();				
			}			
		}
		// Gravity is applied every frame, grounded or not. With gravity 9.8 and jumpValue 10,
		// vertical speed falls by 9.8 per second and reaches zero after about one second. With
		// gravity 500 the character is pulled down almost at once.
		moveDir.y -= gravity * Time.deltaTime;

		characterController.Move (moveDir * Time.deltaTime);
	}

	private void QuickGround()
	{		
		// Subtracts thirty times the jump value from vertical speed in one step, for example 300
		// when jumpValue is 10.
		moveDir.y -= jumpValue*30;
	}

	/// <summary>
	/// The low gravity set here stays until a method that sets it back to 500 runs.
	/// </summary>
	private void Jump() {
		gravity = 9.8f;
	    moveDir.y = jumpValue;
	}

	/// <summary>
	/// Halves the collider, so height 2 becomes 1, and lowers its center to match.
	/// </summary>
	private void Crouch() {
		gravity = 500;
		characterController.height -= characterController.height / 2; 
		characterController.center = new Vector3 (0, 0.5f, 0f);
	}

	/// <summary>
	/// Restores the full collider, lifts the slide restriction and returns to the power-up state or
	/// Running.
	/// </summary>
	public void Stand() {	
		shouldRestrictSideMovement = false;
		characterController.center = new Vector3 (0f, 1f, 0f);
		characterController.height = crouchHeight;
		if (powerUpState != CharacterState.None) {
			currentState = powerUpState;
		} else {
			currentState = CharacterState.Running;
		}
	}

	public void PlayerStartStand()
	{ 
		characterController.center = new Vector3 (0f, 1f, 0f);
		characterController.height = crouchHeight;
	}

	/// <summary>
	/// Same collider halving as Crouch, but with jump gravity instead of 500.
	/// </summary>
	private void StartJump () {
		characterController.height -= characterController.height / 2;     	
     	characterController.center = new Vector3 (0, 0.5f, 0f); 
		gravity = 9.8f;      
	}

	public void BackToNormal () {
		gravity = 500;
	}

	private void BackToRunMode() {		
		Stand ();
		gravity = 500;
		if (powerUpState != CharacterState.None) {
			currentState = powerUpState;
		} else {
			currentState = CharacterState.Running;
		}		
	}

	/// <summary>
	/// Acts only when the bike bar is empty. It stands the character up, hides the bike, plays the
	/// dismount trigger and hands over to BikeToManMode.
	/// </summary>
	private void BackToJumpAndRunMode() {	
		if (PlayerManager.Instance.isBikeVerticalBarZero) {
			Stand ();			
			gravity = 500;
			PlayerManager.Instance.playerControllerObjRef.switchToRunningMode = true;
			PlayerManager.Instance.playerControllerObjRef.isBike.SetActive (false);
			animator.SetTrigger("BikeToJumb");
			PlayerManager.Instance.playerControllerObjRef.BikeToManMode();
		}
	}

	/// <summary>
	/// If the bike bar still has value, the character returns to riding. If the bar is empty, this
	/// only hides the bike and plays the dismount trigger.
	/// </summary>
	private void BackToBikeRidenMode() {	
		if (!PlayerManager.Instance.isBikeVerticalBarZero) {
			Stand ();			
			gravity = 500;			
			currentState = CharacterState.BikeRide;
		}
		else
		{
			PlayerManager.Instance.playerControllerObjRef.isBike.SetActive (false);
			animator.SetTrigger("BikeToJumb");
		}
	}
	
	 /// <summary>
	 /// Acts only when the bike bar is empty: it stands, restores ground gravity and switches to
	 /// foot mode through BikeToManMode. BikeWheelingCompleted does the same.
	 /// </summary>
	 public void BikeWheelingStart() {
		if (PlayerManager.Instance.isBikeVerticalBarZero) {
			Stand ();			
			gravity = 500;	
			PlayerManager.Instance.playerControllerObjRef.BikeToManMode();		
		}		
	}

	public void BikeWheelingCompleted() {
		if (PlayerManager.Instance.isBikeVerticalBarZero) {
			Stand ();			
			gravity = 500;
			PlayerManager.Instance.playerControllerObjRef.BikeToManMode();		
		}		
	}

	public void BikeModeCompleteEvent()
	{
	}

	/// <summary>
	/// Moves one lane right unless already at index 1. For example, count 0 becomes 1 and the
	/// object is tweened 3.8 units along x over 0.2 seconds. Player input stays disabled until the
	/// tween calls StartKeyInput.
	/// </summary>
	private void RightMove() {	
		if (playerMoveCount <= 1) {
			if (playerMoveCount < 1) {
				playerMoveCount++;
				if (characterType == CharacterType.Player) {
					TouchController.Instance.isInputsDisabled = true;
				}			
				iTween.MoveBy (this.gameObject, iTween.Hash ("x", 3.8f, "time", 0.2f, "oncomplete", "StartKeyInput",
				                                             "oncompletetarget", this.gameObject));
				SoundManeger.Instance.playerSoundManager.PlaySound ("switchLaneSound");
			}	
		}
		// Set even when no move happened, so the same JumpRight is not handled twice and the next
		// JumpRight registers as a fresh change.
		currentState = CharacterState.Running;				
	}

	/// <summary>
	/// Mirror of RightMove, stopping at index -1.
	/// </summary>
	private void LeftMove() {
		if (playerMoveCount >= -1) {
			if (playerMoveCount > -1) {
				playerMoveCount--;
				if (characterType == CharacterType.Player) {
					TouchController.Instance.isInputsDisabled = true;
				}			
				iTween.MoveBy (this.gameObject, iTween.Hash ("x", -3.8f, "time", 0.2f, "oncomplete", "StartKeyInput",
				                                             "oncompletetarget", this.gameObject));
				
				SoundManeger.Instance.playerSoundManager.PlaySound ("switchLaneSound");
			}	
		}
		currentState = CharacterState.Running;
	}
			
	/// <summary>
	/// Called by iTween when a lane tween ends.
	/// </summary>
	public void StartKeyInput() {
		if (characterType == CharacterType.Player) {
			TouchController.Instance.isInputsDisabled = false;
		}
	}

	private void RestarGame(){
		Application.LoadLevel (Application.loadedLevelName);
	}

	/// <summary>
	/// Counts every jump in PlayerManager.slowMotionJumpCount. When the count reaches 7, JumpV1
	/// plays and the next target is drawn from 8 to 10. When the count reaches that target, JumpV2
	/// plays, a slow-motion rolling jump starts if the power bar is below 70, and the target and
	/// count reset to 7 and 0. Example: jumps 1 to 6 pick randomly, jump 7 plays JumpV1 and sets
	/// target 9, jump 8 picks randomly, and jump 9 triggers slow motion and resets. Other jumps
	/// play JumpV2 for type 2, otherwise JumpV1.
	/// </summary>
	void SlowMotionJumpCallCount(int type)
	{
		PlayerManager.Instance.slowMotionJumpCount = PlayerManager.Instance.slowMotionJumpCount + 1;
		if(playerJumpCount == PlayerManager.Instance.slowMotionJumpCount)
		{
			switch(PlayerManager.Instance.slowMotionJumpCount)
			{
			case 7:
				playerJumpCount = Random.Range(8, 11);
				animator.SetTrigger ("JumpV1");
				break;

			default:
				type = 0;
				animator.SetTrigger ("JumpV2");
				if(!PlayerManager.Instance.isBikemode && GameplayUIManager.Instance.powerBar.value < 70)
				{
					CamController.Instance.SlowMotionRollingJump();
				}
				
				playerJumpCount = 7;
				PlayerManager.Instance.slowMotionJumpCount = 0;
				break;
			
			}
		}
		else
		{
			if(type == 2)
			{
				animator.SetTrigger ("JumpV2");
			}
			else
			{
				animator.SetTrigger ("JumpV1");
			}

		}
	}

	public void StartSlideEnableEvent()
	{
		shouldRestrictSideMovement = true; 
	}

	/// <summary>
	/// Counts wheelies only while the power bar is above 30, playing BikeFrountWheeling on every
	/// counted call. The first target is 2, then a value from 3 to 5. Reaching that later target
	/// also starts the slow-motion wheelie and resets the target and count to 2 and 0. At 30 or
	/// below, nothing is played or counted.
	/// </summary>
	void SlowMotionBikeWheeliCount()
	{		
		print("powerbar value ----->" + GameplayUIManager.Instance.powerBar.value);
		if(GameplayUIManager.Instance.powerBar.value > 30) 
		{
			PlayerManager.Instance.bikeWheeliCount = PlayerManager.Instance.bikeWheeliCount + 1;
			if(playerBikeWheeliCount == PlayerManager.Instance.bikeWheeliCount)
			{
				switch(PlayerManager.Instance.bikeWheeliCount)
				{
				case 2:
					playerBikeWheeliCount = Random.Range(3, 6);
					animator.SetTrigger ("BikeFrountWheeling");
					break;
				default:
					animator.SetTrigger ("BikeFrountWheeling");
					CamController.Instance.SlowMotionBikeWheeli();				
					playerBikeWheeliCount = 2;
					PlayerManager.Instance.bikeWheeliCount = 0;
					break;
				}
			}
			else
			{
				animator.SetTrigger ("BikeFrountWheeling");
			}
		}
	}
}
