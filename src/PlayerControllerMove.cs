/*
 * Runs the player character in a three-lane runner. Swipes become character states, the player is
 * snapped to lane midpoints, timed power-ups start and end, the player mounts and leaves a bike,
 * and deaths, revivals and gem pickups are handled. A coroutine started in OnEnable runs every
 * frame: it polls debug keys, drains the power-up fill image and casts a ray ahead for obstacles,
 * and when the fill reaches zero it calls powerUpDisable to undo whatever _powerUpCurrentState
 * names. Pickups arrive in OnTriggerEnter by object name and obstacles arrive in
 * OnControllerColliderHit; a death goes through MakePlayerDead, then WaitForPlayerDie for the
 * continue prompt, then ReviveAndPlay and StartRunning. Most shared state sits on PlayerManager,
 * Singleton, GameplayUIManager, the camera controllers and three PlayerPrefs flags that set the
 * bike bar increment.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Members such as animator, characterController, currentState, powerUpState, playerMoveCount,
/// gravity, swingMode and PlayerStartStand are not declared here and come from CharacterMainClass.
/// The overrides below call the base versions first.
/// </summary>
public class PlayerControllerMove : CharacterMainClass
{
    public Shader UnlitTranspers;
    private Shader preShader;
    /// <summary>
    /// Fetched when the component is constructed, before Awake. Its powerupDetailsDict maps a
    /// power-up name to entries keyed "Level" plus a number, and its playerDetailsDict holds saved
    /// upgrades, gems and achievements as strings that are parsed on read.
    /// </summary>
    private Singleton gameManager = Singleton.GetInstance();

    /// <summary>
    /// Seconds of the active timed power-up. Each starter sets it, GetSamePowerPowerUP adds to it,
    /// and ResetVar and an empty fill zero it. StopPowerUps reads it once when it begins waiting.
    /// </summary>
    float currentDuration;

    /// <summary>
    /// The code compares these values only by name, so their order does not matter. None means no
    /// timed power-up is running, and powerUpDisable uses it for a general particle cleanup.
    /// </summary>
    public enum PowerUpType
    {
        Magnet,
        Sheild,
        Tequila,
        Sprites,
        BonusScore,
        CapsDoubler,
        Gems,
        None
    };

    /// <summary>
    /// Only one power-up is tracked at a time. Every starter calls Rest first, so powerUpDisable
    /// undoes the previous one before this field is overwritten.
    /// </summary>
    private PowerUpType _powerUpCurrentState;
    /// <summary>
    /// When true, the fill drain in ReducePowerUpTimer is paused. A timed starter clears it after
    /// setting minusDuration, and ResetVar or an empty fill sets it again.
    /// </summary>
    private bool stopTimer = true;
    //animal play
    public AudioClip[] footStepSound;
   
	/// <summary>
	/// Only the starting value comes from the Inspector; footStep overwrites it with 12 / speedMove
	/// after each step.
	/// </summary>
	public float footStepLength=0.4f;
	//
	public int ammoCount;
    public GameObject isBike;
    public GameObject bikeToManParticleSplash;
    public bool gemsCollector = true;
    public bool bauble = true;

    /// <summary>
    /// Gem cost of continuing after a death. WaitForPlayerDie offers the continue only when
    /// PlayerManager.Instance.Gems is at least this value.
    /// </summary>
    public int reviveNPlayCount = 1;
    
    bool canBulletFire = true;

    public GameObject LeftSwipeParticleEffects;
    public GameObject RightSwipeParticleEffects;

    //PowerUps upgrade level....
    public int maximumLevels;

    //sprite levels
    public int spriteLevel;

    //tequilla levels
    public int tequilaLevel;

    //magnet levels
    public int magnetLevel;
    
     //shield levels
    public int shieldLevel;

    //bonusScore levels
    public int bonusScoreLevel;

    //CapsDoubler levels
    public int capsDoublerLevel;

    /// <summary>
    /// When true, BikeToManMode keeps the bike object and skips the BikeToJumb trigger, then clears
    /// the flag so the next dismount plays normally.
    /// </summary>
    public bool switchToRunningMode = false;

    public int achievementValueCheck;

    /// <summary>
    /// Ground height recorded in OnEnable. MakePlayerDead lifts the body to 0.2 above it.
    /// </summary>
    private float yPos;
    public int playerCurrentGemsCount;
    public float bikeDurationValue;
    float maxDuration = 1f;

    /// <summary>
    /// Set in Awake. If more than one controller exists, this holds the last one to wake.
    /// </summary>
    public static PlayerControllerMove Instance;
    public bool isBulletFire;
    public float currentDurationBulletFire;
    public UnityEngine.UI.Image bulletFireValue;
    public LayerMask layerMask;
    public Transform animalRayPoint;
    public Transform pivot;
    public Transform pivotParent;
    /// <summary>
    /// Fraction of the fill removed per 0.032 s of game time. The timed starters set it to 0.032 /
    /// currentDuration.
    /// </summary>
    float minusDuration;
    public Transform CameraMoveObject;
    /// <summary>
    /// Obstacle that last killed the player by contact. ReviveAndPlay disables its collider so the
    /// revived player does not hit it again.
    /// </summary>
    GameObject collidedObject;

    public GameObject magentCollecter;
    public GameObject magnetParticleEffectMale;
    public GameObject magnetParticleEffectFemale;
    public GameObject shieldParticleEffectMale;
    public GameObject shieldParticleEffectFemale;
    public GameObject capsDoublerParticleEffectMale;
    public GameObject capsDoublerParticleEffectFemale;
    public GameObject bonusScoParticleEffectMale;
    public GameObject bonusScoParticleEffectFemale;
    public Renderer PlayerMesh;
    [HideInInspector]
    private Texture PlayerMainTexture;
    public Texture PlayerInvisibleModeTexture;
    public double blinkTimer;
    public bool onoffMesh;
    /// <summary>
    /// Read by the obstacle and vehicle checks to let the player pass through.
    /// InvisibleModeInstaiate and StartRunning set it, and DisableInvisibleMode clears it.
    /// </summary>
    public bool isInvisibleMode;
    /// <summary>
    /// Grace flag around mounting and leaving the bike; while it is true, front and back obstacles
    /// and vehicles are passed through. ManToBike and BikeToManMode set it.
    /// ManToBikeParticleEffectsClose, BlurGetDown, ResetVar and the end of BonusScore clear it.
    /// </summary>
    public bool BikeToManColiderControlMode;
    public float animatorSpeed;
	//
	public void Awake(){
		// Assigned first so that PlayerManager and later calls through Instance find this object.
		Instance = this;
        
        StartCoroutine("CallGameUI");
		//add myself in PlayerManager....
		PlayerManager.Instance.playerControllerObjRef=this;
		//init player stand character....
		PlayerStartStand();
	}

    IEnumerator CallGameUI()
    {
        yield return new WaitForSeconds(1.1f);
        
    }

	public override void OnEnable() {
		base.OnEnable();
        // On the very first run the three flags are created with only BikeRideInit true. The chain
        // below then picks the bike bar increment from the first flag that reads "true": Init
        // gives 5, Quit gives 2.5, Restart gives 1.66, and none gives 1.25. Example: after the
        // first mount, ManToBike stores BikeRideInit false; a death then makes WaitForPlayerDie
        // store BikeRideRestart true, so the next enable sets 1.66.
        if (!PlayerPrefs.HasKey("BikeRideInit"))
        {
            PlayerPrefs.SetString("BikeRideInit", "true");
            PlayerPrefs.SetString("BikeRideQuit", "false");
            PlayerPrefs.SetString("BikeRideRestart", "false");
            PlayerManager.Instance.bikeBarIncrementValue=5f;
        }

        if (PlayerPrefs.GetString("BikeRideInit").Equals("true"))
        {
            PlayerManager.Instance.bikeBarIncrementValue = 5f;
        }
        else if (PlayerPrefs.GetString("BikeRideQuit").Equals("true"))
        {
            PlayerManager.Instance.bikeBarIncrementValue = 2.5f;
        }
        else if (PlayerPrefs.GetString("BikeRideRestart").Equals("true"))
        {
            PlayerManager.Instance.bikeBarIncrementValue = 1.66f;
        }
        else
        {
            PlayerManager.Instance.bikeBarIncrementValue = 1.25f;
        }

        // Remembers the animator speed at enable time. The sprint and revive code keep their own
        // copy in PlayerManager.onRunAnimatorSpeed.
        animatorSpeed = animator.speed;
       
        animator.SetTrigger("Idle");
		PlayerMainTexture=PlayerMesh.renderer.material.mainTexture;
		//Event ON(initialize)
		TouchController.On_Gesture+=GestureController;
        // Each enable starts with no power-up, so a later powerUpDisable in the None case only
        // clears particles.
        _powerUpCurrentState = PowerUpType.None;
       
        yPos = transform.position.y;
       
        Singleton.Instance.bikeAnimPlaying = false;
        // Restarted on every enable. Its loop has no exit of its own.
        StartCoroutine(ReducePowerUpTimer());
	}
    public override void Start()
    {
		base.Start();
        preShader = PlayerMesh.sharedMaterial.shader;
		StartCoroutine("footStep");
    }
    public override void OnStartRun()
    {
        base.OnStartRun();
    }
    //Animal running....

	IEnumerator footStep()
	{
		// Each pass either plays one step and waits for the step interval, or waits a single
		// frame. A step needs a grounded controller moving faster than 0.3, a state other than
		// Jumping or Sliding, and neither death nor bike mode.
		while(true)
		{
        if(characterController.isGrounded)
        {
		    if (characterController.velocity.magnitude > 0.3f &&currentState!=CharacterState.Jumping && currentState!=CharacterState.Sliding &&!PlayerManager.Instance.isDead&&!PlayerManager.Instance.isBikemode)
			   {
				// The integer Random.Range excludes its upper bound, so the index stays within
				// footStepSound.
				GetComponent<AudioSource>().PlayOneShot(footStepSound[UnityEngine.Random.Range(0,footStepSound.Length)]);
					// The interval shrinks as speed grows: speedMove 40 gives 0.3 s between steps,
					// and 60 gives 0.2 s.
					footStepLength = 12/PlayerManager.Instance.speedMove;
				yield return new WaitForSeconds(footStepLength);
				continue;
			   }
        }
		yield return null;
		}
	}

    /// <summary>
    /// Used after leaving the bike. It snaps the player to the current lane midpoint unless the
    /// death was a ragdoll, then re-enables swipes in every case. The transform comes through
    /// PlayerManager's reference, which Awake sets to this object.
    /// </summary>
    public void BikeToManKeepPlayerOnTrack()
    {
        if (!isRagDoll)
        {
            Transform playerTransform = PlayerManager.Instance.playerControllerObjRef.transform;

            Vector3 position = transform.position;
            // Unity's Vector3 equality allows only a tiny tolerance, so the player must face along
            // a world axis. Facing ±X means the lanes spread along Z, facing ±Z means they spread
            // along X, and any other heading leaves the position alone.
            if (playerTransform.transform.forward == Vector3.right)
            {
                PlacePlayer(position, true);
            }
            if (playerTransform.transform.forward == Vector3.left)
            {
                PlacePlayer(position, true);
            }
            if (playerTransform.transform.forward == Vector3.forward)
            {
                PlacePlayer(position, false);
            }
            if (playerTransform.transform.forward == Vector3.back)
            {
                PlacePlayer(position, false);
            }
        }
        TouchController.Instance.isInputsDisabled = false;
    }

    /// <summary>
    /// Same lane snap as BikeToManKeepPlayerOnTrack, using this object's own heading, without the
    /// ragdoll check or the input change.
    /// </summary>
    public void KeepPlayerOnTrack() 
    {
        Vector3 position = transform.position;
        if (transform.forward == Vector3.right)
        {
            PlacePlayer(position, true);
        }
        if (transform.forward == Vector3.left)
        {
            PlacePlayer(position, true);
        }
        if (transform.forward == Vector3.forward)
        {
            PlacePlayer(position, false);
        }
        if (transform.forward == Vector3.back)
        {
            PlacePlayer(position, false);
        }
    }

    /// <summary>
    /// Moves only the sideways axis: isZ true replaces z, false replaces x, and y and the forward
    /// axis keep their values. playerMoveCount picks the lane: -1 the first midpoint, 0 the second,
    /// 1 the third. Any other value leaves the position as it was. Example: isZ true with
    /// playerMoveCount 1 puts z at midPointLaneZ3.
    /// </summary>
    public void PlacePlayer(Vector3 position,bool isZ)
    {
      
        if(isZ)
        {
            if (playerMoveCount == -1)
            {
                playerMoveCount = -1;
                position.z = PlayerManager.Instance.midPointLaneZ1;
            }
            else if (playerMoveCount == 0)
            {
                playerMoveCount = 0;
                position.z = PlayerManager.Instance.midPointLaneZ2;
            }
            else if (playerMoveCount == 1)
            {
                playerMoveCount = 1;
                position.z = PlayerManager.Instance.midPointLaneZ3;
            }
        }
        else
        {
            if (playerMoveCount == -1)
            {
                playerMoveCount = -1;
                position.x = PlayerManager.Instance.midPointLaneX1;
            }
            else if (playerMoveCount == 0)
            {
                playerMoveCount = 0;
                position.x = PlayerManager.Instance.midPointLaneX2;
            }
            else if (playerMoveCount == 1)
            {
                playerMoveCount = 1;
                position.x = PlayerManager.Instance.midPointLaneX3;
            }

        }

        transform.position = position;
    }
    /// <summary>
    /// Builds the level key by appending the number, so level 3 reads the "Level3" entry. It parses
    /// that entry's "Value" string as a float, and float.Parse throws if the string is not a
    /// number.
    /// </summary>
    public float GetHealthValue(string powerupName, int levelNumber)
    {
        IDictionary powerupLevels = (IDictionary)gameManager.powerupDetailsDict[powerupName];
        IDictionary dataDict = (IDictionary)powerupLevels["Level" + levelNumber];
        return float.Parse((string)dataDict["Value"]);
    }

    /// <summary>
    /// Each frame, in this order: debug keys, fill drain, then the forward obstacle ray.
    /// </summary>
    IEnumerator ReducePowerUpTimer()
	{
        
        while (true)
        {
            CheckDebugKeys();
            
            if (!stopTimer && !PlayerManager.Instance.pause)
            {
                // Since minusDuration is 0.032 / duration, the per-frame drop simplifies to
                // deltaTime / duration, so the bar empties after the duration in scaled seconds.
                // Example: a 10 s magnet at deltaTime 0.02 loses 0.002 per frame and empties after
                // 500 frames. While pause is set, the bar holds where it is.
                GameplayUIManager.Instance.powerUpFillImage.fillAmount -= minusDuration * Time.deltaTime / 0.032f;
                // The timer is stopped before powerUpDisable is called, so this branch does not
                // run again on later frames while the bar sits at zero.
                if (GameplayUIManager.Instance.powerUpFillImage.fillAmount <= 0f)
                {
                    currentDuration = 0f;
                    stopTimer = true;
                    powerUpDisable();
                    
                }

            }

            RaycastHit hit;
            // Looks up to 5 units ahead along animalRayPoint's forward, on layerMask only. This
            // can end the run before the body touches the obstacle, but only when the player has
            // no shield or grace, is not dead and is not on the bike.
            if (animalRayPoint != null && Physics.Raycast(animalRayPoint.position, animalRayPoint.forward, out hit, 5f, layerMask) && hit.collider.gameObject.tag == "FrontDieObstacles")
            {
                if (isInvisibleMode || BikeToManColiderControlMode)
                {
                    // While the shield or the dismount grace period is on, the obstacle seen ahead
                    // is told to ignore the player's collider, so the later contact passes through.
                    Physics.IgnoreCollision(hit.collider, transform.collider);

                }
                else if (!PlayerManager.Instance.isDead && !PlayerManager.Instance.isBikemode)
                {
                    // This trigger is set before MakePlayerDead, which sets one more front-death
                    // trigger of its own choosing.
                    animator.SetTrigger("FrontDieV2");
                    currentState = CharacterState.FrontDie;
                    MakePlayerDead(true, false, false);
                }
            }

            // Yielding 0 resumes on the next frame, as yielding null would.
            yield return 0;
        }
	}


    /// <summary>
    /// Undoes the power-up named by _powerUpCurrentState and sets the state back to None. It is
    /// called when the fill empties, from Rest before each new power-up, and on death and revive.
    /// Each case turns off what its starter turned on. The Sprites case leaves currentDuration and
    /// stopTimer alone and restores the animator speed saved when the sprint began.
    /// </summary>
    public void powerUpDisable()
    {
        switch (_powerUpCurrentState)
        {
            case PowerUpType.Sheild:
                // DisableInvisibleMode calls ShieldParticleDisable while the state still reads
                // Sheild, which leaves the shield particles on. The two SetActive(false) calls,
                // made after the state is cleared, are what hide them.
                DisableInvisibleMode();
                ResetVar();
                GameplayUIManager.Instance.powerUPBar.SetActive(false);
                _powerUpCurrentState = PowerUpType.None;
                shieldParticleEffectMale.SetActive(false);
                shieldParticleEffectFemale.SetActive(false);
                break;

            case PowerUpType.Magnet:
                // Turns off magentCollecter, the object that MagnetPowerCheck and the magnet
                // pickup switch on.
                DisableMagnetMode();
                ResetVar();
                GameplayUIManager.Instance.powerUPBar.SetActive(false);
                _powerUpCurrentState = PowerUpType.None;
                magnetParticleEffectMale.SetActive(false);
                magnetParticleEffectFemale.SetActive(false);
                break;

            case PowerUpType.Tequila:
                // Tequila has no fill timer here; this case only clears the Singleton flags that
                // its camera animation sets.
                ResetVar();
                Singleton.Instance.tequilaAnimPlaying = false;
                Singleton.Instance.tequilaCollectedSecTime = false;
                _powerUpCurrentState = PowerUpType.None;
                break;

            case PowerUpType.Sprites:
                PlayerManager.Instance.isSprites = false;
                Singleton.Instance.isSpirintShotAnimPlaying = false;
                _powerUpCurrentState = PowerUpType.None;
                // Restores the speed stored in onRunAnimatorSpeed when the sprite power-up set
                // animator.speed to 0.9.
                animator.speed = PlayerManager.Instance.onRunAnimatorSpeed;
                
                break;

            case PowerUpType.CapsDoubler:
                PlayerManager.Instance.isCapsDoubler = false;
                _powerUpCurrentState = PowerUpType.None;
                ResetVar();
                GameplayUIManager.Instance.powerUPBar.SetActive(false);
                capsDoublerParticleEffectMale.SetActive(false);
                capsDoublerParticleEffectFemale.SetActive(false);
                break;

            // Slows the scene back down and removes the multiplier the start added, using the
            // bonusScoreLevel and maximumLevels stored when it began. Example: multiplier 3 plus a
            // level value of 2 runs at 5, and this case returns it to 3.
            case PowerUpType.BonusScore:
                ResetVar();
                PlayerManager.Instance.blurAmount = 0.6f;
                GameplayUIManager.Instance.powerUPBar.SetActive(false);
                int multiplierValue = GetLevelValueForPowerup("BonusScore", bonusScoreLevel, "Multiplier", maximumLevels);
                PlayerManager.Instance.multiplier = PlayerManager.Instance.multiplier - multiplierValue;
                GameplayUIManager.Instance.MultiplierText.text = PlayerManager.Instance.multiplier.ToString() + "X";
                BikeToManColiderControlMode = false;

                PlayerManager.Instance.isBonusScore = false;
                _powerUpCurrentState = PowerUpType.None;

                bonusScoParticleEffectMale.SetActive(false);
                bonusScoParticleEffectFemale.SetActive(false);

                // Motion blur is switched off only when no bike animation is playing and the speed
                // is under 80; otherwise the speed ramp is started. In both cases speedMove then
                // drops to onRunSpeed.
                if(!Singleton.Instance.bikeAnimPlaying && PlayerManager.Instance.speedMove < 80f)
                {
                    CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled = false;
                }
                else
                {
                    PlayerManager.Instance.playerSpeedIncreaseGradually();
                }
                PlayerManager.Instance.speedMove = PlayerManager.Instance.onRunSpeed;
                break;
            case PowerUpType.Gems:
                ResetVar();
                PlayerManager.Instance.isUltra = false;
                _powerUpCurrentState = PowerUpType.None;
                break;

            // Cleanup used when nothing is active, for example from Rest at a fresh pickup or on
            // death. ShieldParticleDisable hides the shield here because the state is already
            // None.
            case PowerUpType.None:
                ResetVar();
                ShieldParticleDisable();
                capsDoublerParticleEffectMale.SetActive(false);
                capsDoublerParticleEffectFemale.SetActive(false);
                magnetParticleEffectMale.SetActive(false);
                magnetParticleEffectFemale.SetActive(false);
                break;

        }

      
    }

    /// <summary>
    /// Waits the given time, then turns on the rain through CameraController.
    /// </summary>
    IEnumerator RainEffectsStart(float time)
    {
        yield return new WaitForSeconds(time);
		CameraController.Instance.RainIsEnable();
        
    }



    //Animation method
    public void ManToBike()
    {
        // Flags are checked in the order Init, Quit, Restart, and the one that matched is set back
        // to "false", so each flag affects a single mount. Example: the first mount ever and a
        // mount after a quit set 1.66; a mount after a restart, or with no flag set, sets 1.25.
        if (PlayerPrefs.GetString("BikeRideInit").Equals("true"))
        {
            PlayerPrefs.SetString("BikeRideInit", "false");
            PlayerManager.Instance.bikeBarIncrementValue = 1.66f;
            Debug.Log("Bike balancing value ----------------BikeRideInit--------->" + PlayerManager.Instance.bikeBarIncrementValue);
        }
        else if (PlayerPrefs.GetString("BikeRideQuit").Equals("true"))
        {
            PlayerPrefs.SetString("BikeRideQuit", "false");
            PlayerManager.Instance.bikeBarIncrementValue = 1.66f;
            Debug.Log("Bike balancing value ----------------BikeRideQuit--------->" + PlayerManager.Instance.bikeBarIncrementValue);
        }
        else if (PlayerPrefs.GetString("BikeRideRestart").Equals("true"))
        {
            PlayerPrefs.SetString("BikeRideRestart", "false");
            PlayerManager.Instance.bikeBarIncrementValue = 1.25f;
            Debug.Log("Bike balancing value ----------------BikeRideRestart--------->" + PlayerManager.Instance.bikeBarIncrementValue);
        }
        else
        {
            Debug.Log("Bike balancing value ------------------------->" + PlayerManager.Instance.bikeBarIncrementValue);
            PlayerManager.Instance.bikeBarIncrementValue = 1.25f;
        }

       

        // Grace and bike mode are set before the branches, so obstacles are passed through even on
        // the paths that mount later.
        BikeToManColiderControlMode = true;
        PlayerManager.Instance.isBikemode = true;
        // Three paths. With no sprint animation and no side view, the bike is mounted at once.
        // With the side view on, a tequila animation is reset, and a sprint animation leads to
        // ContinueBikeAnimation. In the remaining case (a sprint animation with the side view
        // off), the camera's bike start runs and ContinueBikeAnimation mounts.
        if (!Singleton.Instance.isSpirintShotAnimPlaying && !CamController.Instance.sideViewAnim.enabled)
        {
            CamController.Instance.BikeStartAnim();
            GameplayUIManager.Instance.powerBar.value = 100;
            // The bike's duration comes from bikeDurationValue through
            // GameplayUIManager.GetUltraDuration.
            GameplayUIManager.Instance.bikeDuration = GameplayUIManager.Instance.GetUltraDuration(bikeDurationValue);
            PlayerManager.Instance.isBikeVerticalBarZero = false;
            
            PlayerManager.Instance.speedMove = PlayerManager.Instance.onBikeSpeed;
            PlayerManager.Instance.isBikemode = true;
           
            animator.SetTrigger("ManToBike");
            isBike.SetActive(true);
            // Two seconds later, ManToBikeParticleEffectsClose ends the grace set above.
            StartCoroutine(ManToBikeParticleEffectsClose(2f));
        }
        else if (CamController.Instance.sideViewAnim.enabled )
        {
            if (Singleton.Instance.tequilaAnimPlaying)
            {
                CamController.Instance.sideViewAnim.SetTrigger("TequilaReset");
                Singleton.Instance.tequilaAnimPlaying = false;
                Singleton.Instance.tequilaCollectedSecTime = false;
            }
            if (Singleton.Instance.isSpirintShotAnimPlaying)
            {
                CamController.Instance.BikeMidAnimRemoveObstacleEvent();
                ContinueBikeAnimation();
            }
        }
        else 
        {
            CamController.Instance.BikeStartAnim();
            ContinueBikeAnimation();
        }
       
    }


    /// <summary>
    /// Resumes play in bike mode. It clears both pause flags, re-enables input, restores time scale
    /// 1, turns on motion blur, refills both bike bars, starts the riding sound and bike speed, and
    /// shows the bike. ManToBike uses it on its sprint and fallback paths.
    /// </summary>
    public void ContinueBikeAnimation()
    {
        PlayerManager.Instance.pause = false;
        GameplayUIManager.Instance.isPauseAllTheUIProcess = false;
        TouchController.Instance.isInputsDisabled = false;
        GameplayUIManager.Instance._verticalBikeBar = 100f;
        Time.timeScale = 1f;
        if (CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled == false)
        {
            CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled = true;
        }
       
        // Started by name on the object held in Instance, so GreenYellowRed raises blurAmount in
        // steps while riding.
        Instance.StartCoroutine("GreenYellowRed");
        GameplayUIManager.Instance.powerBar.value = 100f;
        GameplayUIManager.Instance.bikeDuration = GameplayUIManager.Instance.GetUltraDuration(bikeDurationValue);
        PlayerManager.Instance.isBikeVerticalBarZero = false;

        SoundManeger.Instance.playerSoundManager.PlayBikeRidingSound();

        PlayerManager.Instance.speedMove = PlayerManager.Instance.onBikeSpeed;
        PlayerManager.Instance.isBikemode = true;
        animator.SetTrigger("ManToBike");
        isBike.SetActive(true);
        StartCoroutine(ManToBikeParticleEffectsClose(2f));
    }


    /// <summary>
    /// Shows the bike object; BikeDeactivateState hides it.
    /// </summary>
    public void BikeActiveState()
    {
        isBike.SetActive(true);
    }

    public void BikeDeactivateState()
    {
        isBike.SetActive(false);
    }

    


    /// <summary>
    /// Started by name from BikeToManMode. It lowers blurAmount by 0.2, waits 0.5 s, lowers it
    /// again, and then either snaps to the lane through BikeToManKeepPlayerOnTrack or just
    /// re-enables input. One second later it turns off motion blur, starts the speed ramp, ends the
    /// grace period and hides the grace shield particles, then stops itself by name.
    /// </summary>
    IEnumerator BlurGetDown()
    {
        while (true)
        {
            PlayerManager.Instance.blurAmount -= 0.2f;
            yield return new WaitForSeconds(0.5f);
            PlayerManager.Instance.blurAmount -= 0.2f;
            
            // Both branches hand input back, since BikeToManKeepPlayerOnTrack re-enables it after
            // snapping.
            if (!PlayerManager.Instance.isBikeToManKeepInTrack)
            {
                BikeToManKeepPlayerOnTrack();
            }
            else
            {
                TouchController.Instance.isInputsDisabled = false;
            }
            
            yield return new WaitForSeconds(1f);
            CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled = false;

            PlayerManager.Instance.playerSpeedIncreaseGradually();
            BikeToManColiderControlMode = false;
            ShieldParticleDisable();

            StopCoroutine("BlurGetDown");
        }
      
    }

    /// <summary>
    /// Raises blurAmount by 0.2 at 1 s, 2 s and 3 s after it starts, 0.6 in all, then stops itself
    /// by name.
    /// </summary>
    IEnumerator GreenYellowRed()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            PlayerManager.Instance.blurAmount += 0.2f;

            yield return new WaitForSeconds(1f);
            PlayerManager.Instance.blurAmount += 0.2f;

            yield return new WaitForSeconds(1f);
            PlayerManager.Instance.blurAmount += 0.2f;
			
			StopCoroutine("GreenYellowRed");
        }
       
    }


    /// <summary>
    /// Waits one second, then sets the ManToBike state. With a sprint animation playing, it
    /// unpauses and re-enables input; otherwise it pauses and disables input. The bars, riding
    /// sound, bike speed and bike object are set either way.
    /// </summary>
    IEnumerator ContinueManToBikeOperation()
    {
        yield return new WaitForSeconds(1f);
        currentState = CharacterState.ManToBike;
        if (!Singleton.Instance.isSpirintShotAnimPlaying && !CamController.Instance.sideViewAnim.enabled)
        {
            CamController.Instance.BikeStartAnim();
        }

        if (Singleton.Instance.isSpirintShotAnimPlaying)
        {
            PlayerManager.Instance.pause = false;
            GameplayUIManager.Instance.isPauseAllTheUIProcess = false;
            TouchController.Instance.isInputsDisabled = false;
            GameplayUIManager.Instance._verticalBikeBar = 100f;
        }
        else
        {
            TouchController.Instance.isInputsDisabled = true;
            PlayerManager.Instance.pause = true;
        }

       
        GameplayUIManager.Instance.powerBar.value = 100;
        GameplayUIManager.Instance.bikeDuration = GameplayUIManager.Instance.GetUltraDuration(bikeDurationValue);
        PlayerManager.Instance.isBikeVerticalBarZero = false;
        SoundManeger.Instance.playerSoundManager.PlayBikeRidingSound();
        PlayerManager.Instance.speedMove = PlayerManager.Instance.onBikeSpeed;
        isBike.SetActive(true);
        StartCoroutine(ManToBikeParticleEffectsClose(2f));
    }

    /// <summary>
    /// Ends the grace flag after waitTime seconds of scaled time; every caller passes 2.
    /// </summary>
    IEnumerator ManToBikeParticleEffectsClose(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        BikeToManColiderControlMode = false;
    }

    /// <summary>
    /// Only sets the state; no bike, speed or input fields change here.
    /// </summary>
    public void MakePlayerBikeTurnBack()
    {
        currentState = CharacterState.BikeWithThump;
    }

	/// <summary>
	/// Shows the shield particle effect for the selected character
	/// </summary>
    public void ShieldParticleEnable()
    {
        // Any selection other than "Boy" shows the female effect.
        if (GameplayUIManager.Instance.playerSexSelection == "Boy")
        {
            shieldParticleEffectMale.SetActive(true);
        }
        else
        {
            shieldParticleEffectFemale.SetActive(true);
        }
    }

	/// <summary>
	/// Hides the shield particle effect unless the shield power up is active
	/// </summary>
    public void ShieldParticleDisable()
    {
        // Only the effect for the selected character is hidden; the other one is left as it is.
        if (_powerUpCurrentState != PowerUpType.Sheild)
        {
            if (GameplayUIManager.Instance.playerSexSelection == "Boy")
            {
                shieldParticleEffectMale.SetActive(false);
            }
            else
            {
                shieldParticleEffectFemale.SetActive(false);
            }
        }
    }

	/// <summary>
	/// Returns the player to running for a revive: run speed, bike hidden, both bars emptied and
	/// wheeling cleared. Blur is turned off only when onRunSpeed is under 80, since speedMove was
	/// just set to it.
	/// </summary>
	private void reviveBikeModeDisable()
    {
		PlayerManager.Instance.speedMove=PlayerManager.Instance.onRunSpeed;
		PlayerManager.Instance.isBikemode=false;
		isBike.SetActive(false);
		//For revival
		GameplayUIManager.Instance._verticalBikeBar=0f;
		GameplayUIManager.Instance.powerBar.value=0;
		PlayerManager.Instance.isBikeWheeling=false;
        if (PlayerManager.Instance.speedMove < 80f)
        {
            CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled = false;
        }
      
    }

    //Bike to Man mode
    public void BikeToManMode()
    {
		//Disable input swipes
        TouchController.Instance.isInputsDisabled = true;
        // Swipes stay off until BlurGetDown hands them back about 1.5 s later, while the speed
        // drops to running speed at once.
        PlayerManager.Instance.speedMove = PlayerManager.Instance.onRunSpeed;
        // Grace starts here and BlurGetDown ends it, so obstacles met during the dismount are
        // passed through.
        BikeToManColiderControlMode = true;
        PlayerSoundManager.Instance.StopBikeRidingSound();
        PlayerManager.Instance.isBikemode = false;

        // With switchToRunningMode set, the bike object and the BikeToJumb trigger are skipped and
        // the flag is consumed.
        if (!switchToRunningMode)
        {
            isBike.SetActive(false);
            animator.SetTrigger("BikeToJumb");
        }
        else
        {
            switchToRunningMode = false;
        }

        // The shield particles act as the grace indicator. An active real shield already has them
        // on, so they are not enabled again.
        if (_powerUpCurrentState != PowerUpType.Sheild)
        {
            ShieldParticleEnable();
        }
        //For revival
        GameplayUIManager.Instance._verticalBikeBar = 0f;
        SoundManeger.Instance.playerSoundManager.PlaySound("BikeColideWithObstacle");
        GameplayUIManager.Instance.powerBar.value = 0;
        StartCoroutine("BlurGetDown");
        PlayerManager.Instance.isBikeWheeling = false;
        
    }
    /// <summary>
    /// Speed at the moment of death, kept before MakePlayerDead sets speedMove to 0.
    /// </summary>
    float preLastSpeed;
    /// <summary>
    /// Spawn points that ReviveAndPlay uses after a ragdoll death, chosen by lane.
    /// </summary>
    public Transform playerLeftSpwn;
    public Transform playerRightSpwn;
    /// <summary>
    /// Set by a "DoRagDoll" contact. It makes MakePlayerDead skip the height change and
    /// ReviveAndPlay use a spawn point, and is cleared at the end of ReviveAndPlay.
    /// </summary>
    bool isRagDoll;
    /// <summary>
    /// Set by a death with no flags; ReviveAndPlay then returns the player to playerPrePostion.
    /// </summary>
    bool isFallingDown;
    float thiefSpeed;
    Vector3 thiefPositionRest=Vector3.zero;
    Vector3 playerPrePostion=Vector3.zero;

	//Power up rest thumb values....
	public void Rest()
	{
		// Refilling before powerUpDisable means the next power-up starts from a full bar; each
		// caller sets its own state right after.
		GameplayUIManager.Instance.powerUpFillImage.fillAmount=1f;
		powerUpDisable();
	}

    //Touch Mechanics..
    private void GestureController(TouchController.GestureType type)
    {
        // Only changes currentState. An up swipe counts only when grounded and not already
        // jumping. The other swipes are ignored when the player is already in the state they would
        // set.
        switch (type)
        {
            case TouchController.GestureType.UpSwipe:
                if (currentState != CharacterState.Jumping && characterController.isGrounded)
                {
                    currentState = CharacterState.Jumping;
                }
                break;
            case TouchController.GestureType.DownSwipe:
                if (currentState != CharacterState.Sliding)
                {
                    currentState = CharacterState.Sliding;
                }

                break;
            case TouchController.GestureType.LeftSwipe:

                if (currentState != CharacterState.JumpLeft)
                {
                    currentState = CharacterState.JumpLeft;
                }

                break;
            case TouchController.GestureType.RightSwipe:
                if (currentState != CharacterState.JumpRight)
                {
                    currentState = CharacterState.JumpRight;
                }

                break;
        }
    }
    /// <summary>
    /// Hides the left swipe effect after duration seconds.
    /// </summary>
    public System.Collections.IEnumerator LeftSwipeBikeParticle(float duration)
    {
        yield return new WaitForSeconds(duration);
        LeftSwipeParticleEffects.SetActive(false);
    }
	//Debug keys for power ups....
	void CheckDebugKeys()
	{
        // Polled every frame from ReducePowerUpTimer. Most keys call the same starters a pickup
        // uses. T, Y and N set time scale to 0.5, 0.2 and 1, which also slows or speeds the fill
        // drain. R loads "MainMenu" and Escape quits.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

		if (Input.GetKeyDown(KeyCode.J))
		{
		   TequilePowerCheck();
		}

		if (Input.GetKeyDown(KeyCode.K))
		{
		   MagnetPowerCheck();
		}
		
		if (Input.GetKeyDown(KeyCode.L))
		{
		   ShieldPowerCheck();
		}

		if (Input.GetKeyDown(KeyCode.I))
		{
			BonusScoreCheck();
		}
		

		if (Input.GetKeyDown(KeyCode.O))
		{
		   CapsDoubler();
		   
		}

		if (Input.GetKeyDown(KeyCode.T))
		{
            Time.timeScale = 0.5f;
		}
        

		if (Input.GetKeyDown(KeyCode.Y))
		{
            Time.timeScale = 0.2f;
		}
        
		if (Input.GetKeyDown(KeyCode.N))
		{
            Time.timeScale = 1f;
		}


		if (Input.GetKeyDown(KeyCode.M))
		{
            BikeToManMode();
		}

        if (Input.GetKeyDown(KeyCode.F))
        {
            ManToBike();
        }

		if (Input.GetKeyDown(KeyCode.H))
		{
		   SpritePowerCheck();
		}

		if (Input.GetKeyDown(KeyCode.R))
		{
			Application.LoadLevel("MainMenu");
		}

		//Shield
		if (Input.GetKeyDown(KeyCode.Alpha3))
		{
		  // Sets the shield state and layer directly. currentDuration, minusDuration and stopTimer
		  // stay as Rest left them, and no particles are shown.
		  Rest();
		  _powerUpCurrentState = PowerUpType.Sheild;
          InvisibleModeInstaiate();
		}

		//Magnet
		if (Input.GetKeyDown(KeyCode.Alpha4))
		{
		  // Likewise turns on the magnet collector without particles or timer values.
		  Rest();
		  magentCollecter.SetActive(true);
		  _powerUpCurrentState = PowerUpType.Magnet;
		}
	}


    /// <summary>
    /// Tequila's level duration is only stored on gameManager, and no fill timer starts here;
    /// TequilaReset or powerUpDisable ends the state. The key is ignored while the side view
    /// animation is on.
    /// </summary>
    void TequilePowerCheck()
    {
        if (!CamController.Instance.sideViewAnim.enabled)
        {
            Rest();
            Time.timeScale = 1f;
            _powerUpCurrentState = PowerUpType.Tequila;
            Singleton.Instance.tequilaAnimPlaying = true;


            IDictionary powerupLevels = (IDictionary)gameManager.powerupDetailsDict["Tequila"];
            // maximumLevels is the number of level entries. GetLevelValueForPowerup uses it to
            // reject a saved level above it.
            maximumLevels = powerupLevels.Count;

            IDictionary levelDict = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
            // Saved levels are strings under "Upgrades", and int.Parse throws if one is not a
            // whole number.
            tequilaLevel = int.Parse((string)levelDict["Tequila"]);
            if (maximumLevels != tequilaLevel)
            {
                gameManager.tequilaDurationValue = GetLevelValueForPowerup("Tequila", tequilaLevel, "Duration", maximumLevels);
            }
            else
            {
                gameManager.tequilaDurationValue = GetLevelValueForPowerup("Tequila", tequilaLevel, "Duration", maximumLevels);
            }
            CamController.Instance.EnableTequilaAnim();
            SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
        }
    }

	/// <summary>
	/// Reads currentDuration once, when it starts, so later changes do not shorten or extend its
	/// wait.
	/// </summary>
	IEnumerator StopPowerUps()
	{
		yield return new WaitForSeconds(currentDuration);
		powerUpDisable();
	}


     /// <summary>
     /// Debug path for the magnet. It matches the pickup except that the power-up bar and icon are
     /// not shown and no pickup object is hidden.
     /// </summary>
     void MagnetPowerCheck()
    {
        Rest();
        magentCollecter.SetActive(true);
        _powerUpCurrentState = PowerUpType.Magnet;
        if (GameplayUIManager.Instance.playerSexSelection == "Boy")
        {
            magnetParticleEffectMale.SetActive(true);
            magnetParticleEffectFemale.SetActive(false);
        }
        else
        {
            magnetParticleEffectFemale.SetActive(true);
            magnetParticleEffectMale.SetActive(false);
        }
        
        IDictionary powerupLevels = (IDictionary)gameManager.powerupDetailsDict["Magnet"];
        maximumLevels = powerupLevels.Count;

        IDictionary levelDict = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
        magnetLevel = int.Parse((string)levelDict["Magnet"]);
        if (maximumLevels!=magnetLevel)
        {
            gameManager.magnetDurationValue = GetLevelValueForPowerup("Magnet", magnetLevel, "Duration", maximumLevels);
        }
        else
        {
            gameManager.magnetDurationValue = GetLevelValueForPowerup("Magnet", magnetLevel, "Duration", maximumLevels);
        }
        currentDuration = gameManager.magnetDurationValue;
        minusDuration = 0f;
        // The fill bar drops by this much every 0.032 s of game time, starting from 1, so it
        // empties after the duration: 0.0032 for 10 seconds.
        minusDuration = (float)(0.032 / currentDuration);

        Debug.Log("Current duration  ------------->" + currentDuration +"minusDuration------"+minusDuration);
        stopTimer = false;
        SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
    }


    /// <summary>
    /// Debug path for the caps doubler. PlayerManager.isCapsDoubler stays true until powerUpDisable
    /// clears it.
    /// </summary>
    void CapsDoubler()
    {
        Rest();
        _powerUpCurrentState = PowerUpType.CapsDoubler;
        if (GameplayUIManager.Instance.playerSexSelection == "Boy")
        {
            capsDoublerParticleEffectMale.SetActive(true);
            capsDoublerParticleEffectFemale.SetActive(false);
        }
        else
        {
            capsDoublerParticleEffectFemale.SetActive(true);
            capsDoublerParticleEffectMale.SetActive(false);
        }

        IDictionary powerupLevels = (IDictionary)gameManager.powerupDetailsDict["CapsDoubler"];
        maximumLevels = powerupLevels.Count;

        IDictionary levelDict = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
        capsDoublerLevel = int.Parse((string)levelDict["CapsDoubler"]);
        if (maximumLevels != capsDoublerLevel)
        {
            gameManager.capsDoublerDurationValue = GetLevelValueForPowerup("CapsDoubler", capsDoublerLevel, "Duration", maximumLevels);
        }
        else
        {
            gameManager.capsDoublerDurationValue = GetLevelValueForPowerup("CapsDoubler", capsDoublerLevel, "Duration", maximumLevels);
        }
        currentDuration = gameManager.capsDoublerDurationValue;
        Debug.Log("Current duration  ------------->" + currentDuration);
        minusDuration = 0f;
        minusDuration = (float)(0.032 / currentDuration);
        stopTimer = false;
        PlayerManager.Instance.isCapsDoubler = true;
        SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
    }

    /// <summary>
    /// Debug path for the shield. InvisibleModeInstaiate lets obstacles through until the fill runs
    /// out and powerUpDisable calls DisableInvisibleMode.
    /// </summary>
    void ShieldPowerCheck()
    {
        Rest();
        _powerUpCurrentState = PowerUpType.Sheild;
        if (GameplayUIManager.Instance.playerSexSelection == "Boy")
        {
            shieldParticleEffectMale.SetActive(true);
        }
        else
        {
            shieldParticleEffectFemale.SetActive(true);
        }
        IDictionary powerupLevels = (IDictionary)gameManager.powerupDetailsDict["Shield"];
        maximumLevels = powerupLevels.Count;

        IDictionary levelDict = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
        shieldLevel = int.Parse((string)levelDict["Shield"]);
        if (maximumLevels != shieldLevel)
        {
            gameManager.shieldDurationValue = GetLevelValueForPowerup("Shield", shieldLevel, "Duration", maximumLevels);
        }
        else
        {
            gameManager.shieldDurationValue = GetLevelValueForPowerup("Shield", shieldLevel, "Duration", maximumLevels);
        }
        currentDuration = gameManager.shieldDurationValue;

        Debug.Log("Current duration  ------------->" + currentDuration);
        minusDuration = 0f;
        minusDuration = (float)(0.032 / currentDuration);
        stopTimer = false;
        InvisibleModeInstaiate();
        SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
    }


    /// <summary>
    /// Sprint is not on the fill timer; it ends through powerUpDisable or SpiritShotDisable.
    /// </summary>
    void SpritePowerCheck()
    {
        if(!CamController.Instance.sideViewAnim.enabled)
        {
            Rest();
            Time.timeScale = 1f;
            _powerUpCurrentState = PowerUpType.Sprites;
            Singleton.Instance.isSpirintShotAnimPlaying = true;


            PlayerManager.Instance.isSprites = true;
            CameraController.Instance.EnableSprint();
            SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");

            // The current animator speed is saved as the run speed before the sprint's 0.9
            // replaces it, so ending the sprint can restore it.
            PlayerManager.Instance.onRunAnimatorSpeed = animator.speed;
            animator.speed = 0.9f;
        }
    }

    /// <summary>
    /// Debug path for bonus score. For the duration it gives bike speed and motion blur, and it
    /// adds the level's "Multiplier" value to the score multiplier.
    /// </summary>
    void BonusScoreCheck()
    {

        
        Rest();
        _powerUpCurrentState = PowerUpType.BonusScore;
        PlayerManager.Instance.speedMove = PlayerManager.Instance.onBikeSpeed;
        CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled = true;

        if (GameplayUIManager.Instance.playerSexSelection == "Boy")
        {
            bonusScoParticleEffectMale.SetActive(true);
            bonusScoParticleEffectFemale.SetActive(false);
        }
        else
        {
            bonusScoParticleEffectFemale.SetActive(true);
            bonusScoParticleEffectMale.SetActive(false);
        }

        IDictionary powerupLevels = (IDictionary)gameManager.powerupDetailsDict["BonusScore"];
        maximumLevels = powerupLevels.Count;

        IDictionary levelDict = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
        bonusScoreLevel = int.Parse((string)levelDict["BonusScore"]);
        if (maximumLevels != bonusScoreLevel)
        {
            gameManager.bonusScoreValue = GetLevelValueForPowerup("BonusScore", bonusScoreLevel, "Duration", maximumLevels);
        }
        else
        {
            gameManager.bonusScoreValue = GetLevelValueForPowerup("BonusScore", bonusScoreLevel, "Duration", maximumLevels);
        }
        currentDuration = gameManager.bonusScoreValue;
        Debug.Log("Current duration  ------------->" + currentDuration);
        minusDuration = 0f;
        minusDuration = (float)(0.032 / currentDuration);
        // powerUpDisable reads the same key and level again to subtract this amount.
        int multipliervalue = GetLevelValueForPowerup("BonusScore", bonusScoreLevel, "Multiplier", maximumLevels);
        PlayerManager.Instance.multiplier = PlayerManager.Instance.multiplier + multipliervalue;
        GameplayUIManager.Instance.MultiplierText.text = PlayerManager.Instance.multiplier.ToString() + "X";
        stopTimer = false;
        
        PlayerManager.Instance.isBonusScore = true;
        SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
        
    }


	//Constant method for getting string or int value
    public int GetLevelValueForPowerup(string powerupName, int levelNumber, string keyString, int maxLevelNum)
    {

        if (maxLevelNum < levelNumber)
        {
          return 0;
        }
        IDictionary powerupLevels = (IDictionary)gameManager.powerupDetailsDict[powerupName];
        IDictionary dataDict = (IDictionary)powerupLevels["Level" + levelNumber];
        return int.Parse((string)dataDict[keyString]);
    }
	/// <summary>
	/// Matches the subscription in OnEnable, so a disabled player receives no gestures.
	/// </summary>
	void OnDisable() {
		//Event OFF(releasing) 
		TouchController.On_Gesture-=GestureController;
	}

    /// <summary>
    /// Started by name from MakePlayerDead. Two seconds later it marks BikeRideRestart, so the next
    /// enable and mount use the restart increments. In the tutorial it resumes the tutorial,
    /// passing 2 when isTutorialDown and 1 otherwise. Outside it, it offers a continue when the
    /// gems cover reviveNPlayCount or shows capsLowPopUp, then silences the drunk sounds:
    /// BoyDrunkSoundDisable for player number 0, GirlDrunkSoundDisable otherwise.
    /// </summary>
    IEnumerator WaitForPlayerDie()
    {
        yield return new WaitForSeconds(2f);
		PlayerPrefs.SetString ("BikeRideRestart", "true");
        
        if (Singleton.Instance.tutorialStatusValue == 1)
        {
                if (Singleton.Instance.isTutorialDown)
                {
                    GameplayUIManager.Instance.ContinueTutorialFromLastPos(2);
                }
                else
                {
                    GameplayUIManager.Instance.ContinueTutorialFromLastPos(1);
                }
           
        }
        else
        {
            if (PlayerManager.Instance.Gems >= reviveNPlayCount)
            {
                if (Instance.reviveNPlayCount >= 3)
                {
                    GameplayUIManager.Instance.gemsPopupText.text = "DO YOU WANT TO CONTINUE FOR " + Instance.reviveNPlayCount + " GEMS?";
                }
                else
                {
                    GameplayUIManager.Instance.gemsPopupText.text = "DO YOU WANT TO CONTINUE FOR " + Instance.reviveNPlayCount + " GEMS?";

                }

                // While the continue popup is open, the power bar image and pause button are
                // hidden.
                GameplayUIManager.Instance.GemsSaveLifeUI.SetActive(true);
                GameplayUIManager.Instance.powerBarImage.SetActive(false);
                GameplayUIManager.Instance.pauseBtn.SetActive(false);
                
            }
            else
            {
                GameplayUIManager.Instance.capsLowPopUp.SetActive(true);
            }

            //Silence all drunkSoundClips...
            if (PlayerManager.Instance.playerNumber == 0)
            {
                PlayerSoundManager.Instance.BoyDrunkSoundDisable();
            }
            else
            {
                PlayerSoundManager.Instance.GirlDrunkSoundDisable();
            }
        }
        
    }

    /// <summary>
    /// Shows the lose screen, stores the current multiplier as a string, and saves the whole
    /// playerDetailsDict as one MiniJSON string under playerDetailsKey.
    /// </summary>
    public void EnablePlayerLoseScreen()
    {
        GameplayUIManager.Instance.playerLoseScreen.SetActive(true);

        gameManager.playerDetailsDict["MultiplierValue"] = PlayerManager.Instance.multiplier.ToString();
        string playerDetailsJson = MiniJSON.Json.Serialize(gameManager.playerDetailsDict);
        DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey, playerDetailsJson);
    }

    /// <summary>
    /// Refreshes the continue prompt with the current gem cost. It also parses the saved gem count,
    /// which throws if that string is not a whole number.
    /// </summary>
    public void ReviveNPlayValueShow()
    {
		int tempValue = int.Parse((string)gameManager.playerDetailsDict["GemsCollected"]);

        if (Instance.reviveNPlayCount >= 3)
        {
            GameplayUIManager.Instance.gemsPopupText.text = "DO YOU WANT TO CONTINUE FOR " + Instance.reviveNPlayCount + " GEMS?";
        }
        else
        {
            GameplayUIManager.Instance.gemsPopupText.text = "DO YOU WANT TO CONTINUE FOR " + Instance.reviveNPlayCount + " GEMS?";

        }
    }

    /// <summary>
    /// Handles CharacterController contacts. Front and back obstacles kill the player unless
    /// shield, grace or bike mode is on; in that case collisions between the two colliders are
    /// turned off. "DoRagDoll" kills even through a shield, while "FallDown" and "Drown" are
    /// blocked by the shield but not by grace. The isDead checks prevent a second death until
    /// revival.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (hit.collider.gameObject.tag == "FrontDieObstacles" && !PlayerManager.Instance.isDead)
        {
            if (isInvisibleMode || BikeToManColiderControlMode)
            {
                Physics.IgnoreCollision(hit.collider, transform.collider);
            }
            else if(PlayerManager.Instance.isBikemode)
            {
                Physics.IgnoreCollision(hit.collider, transform.collider);
            }
            else
            {
                // The obstacle's collider is disabled so the same object stops reporting contacts
                // during the death. ReviveAndPlay disables it again through collidedObject.
                hit.gameObject.collider.enabled = false;
					collidedObject=hit.gameObject;
                MakePlayerDead(true, false, false);
            }
        }

        if (hit.collider.gameObject.tag == "BackDieObstacles" && !PlayerManager.Instance.isDead)
        {
            if (isInvisibleMode || BikeToManColiderControlMode)
            {
                // A back obstacle also becomes a trigger, so it no longer blocks movement.
                hit.collider.isTrigger =true;
                Physics.IgnoreCollision(hit.collider, transform.collider);
            }
            else if (PlayerManager.Instance.isBikemode)
            {
                Physics.IgnoreCollision(hit.collider, transform.collider);
            }
            else
            {
                hit.gameObject.collider.enabled = false;
					collidedObject=hit.gameObject;
                MakePlayerDead(true, false, false);
            }
        }

        if (hit.collider.gameObject.tag == "DoRagDoll" && !PlayerManager.Instance.isDead)
        {
            // Set before MakePlayerDead, so that call skips the height change.
            isRagDoll = true;
            MakePlayerDead(false, false, true);
        }


        if (hit.collider.gameObject.tag == "FallDown" && !PlayerManager.Instance.isDead)
        {
            if (!isInvisibleMode)
            {
                // The plain death runs first, then the state is replaced with FallDown and the
                // camera plays its fall animation.
                MakePlayerDead(false, false, false);
                currentState = CharacterState.FallDown;
                CameraController.Instance.FallDownCameraAnim();
            }
        }

        if (hit.collider.gameObject.tag == "Drown" && !PlayerManager.Instance.isDead)
        {
            if (!isInvisibleMode)
            {
                MakePlayerDead(false, false, false);
                currentState = CharacterState.Drown;
            }
        }
    }

    /// <summary>
    /// Marks the death, stops sprint camera work and resets the camera, and ends power-ups. It then
    /// blocks input, saves and zeroes the speed, raises gravity and moves the player to layer 14.
    /// Last, it plays the sound, camera and animation for the death kind and starts
    /// WaitForPlayerDie. The flags are tested in the order frontDie, backDie, curveTurnDie; all
    /// false gives the plain death used for falls and drowning.
    /// </summary>
    public void MakePlayerDead(bool frontDie, bool backDie, bool curveTurnDie)
    {
        PlayerManager.Instance.isDead = true;

        if (Singleton.Instance.isSpirintShotAnimPlaying || PlayerManager.Instance.isSprites)
        {
            CamController.Instance.DisableSprintAnimEvent();
        }
        CamController.Instance.ResetMainCam();
        // The integer overload excludes the upper bound, so frontDieVariant is 0, 1 or 2. The values 1 and 2
        // choose a specific front-death animation, and 0 uses FrontDieV3.
        int frontDieVariant = UnityEngine.Random.Range(0, 3);
        if (!isRagDoll)
        {
            Vector3 tempPos = transform.position;
            // Mathf.Lerp clamps its factor to the range 0 to 1, and Time.time counts seconds since
            // start, so after the first second this sets y to yPos + 0.2. Example: with y 1 and
            // yPos 0, Time.time 0.5 gives y 0.6, and Time.time 30 gives 0.2.
            tempPos.y = Mathf.Lerp(tempPos.y, yPos + 0.2f, Time.time);
            transform.position = tempPos;
        }


        // ResetVar and powerUpDisable end the running power-up. The Rest call below refills the
        // bar and runs powerUpDisable again in the None case, hiding leftover particles.
        ResetVar();
        powerUpDisable();

        PlayerManager.Instance.isPlaying = false;

        TouchController.Instance.isInputsDisabled = true;
        GameplayUIManager.Instance.activeButton(false, false, true, false);
        GameplayUIManager.Instance.PowerShotAnimationStop();
        gravity = 500;
        Rest();
		// Layer 14 is the same number InvisibleModeInstaiate uses; DisableInvisibleMode later
		// returns the player to 8.
		gameObject.layer=14;
		
        preLastSpeed = PlayerManager.Instance.speedMove;
        PlayerManager.Instance.speedMove = 0;

        if (frontDie)
        {
     
            SoundManeger.Instance.playerSoundManager.PlaySound("defeatedSound");
            CameraController.Instance.FrontDieAnmation();
            if (frontDieVariant == 1)
            {
                animator.SetTrigger("FallDown");
            }
            else if (frontDieVariant == 2)
            {
                
                animator.SetTrigger("FrontDieV2");
            }
            else
            {
                
                animator.SetTrigger("FrontDieV3");
            }

        }
        else if (backDie)
        {
            SoundManeger.Instance.playerSoundManager.PlaySound("defeatedSound");
            CameraController.Instance.PlayerDead();
            animator.SetTrigger("DieV2");

            
        }
        else if (curveTurnDie)
        {
            
            SoundManeger.Instance.playerSoundManager.PlaySound("defeatedSound");
            CameraController.Instance.FrontDieAnmation();
            animator.SetTrigger("DieV2");
        }
        else
        {
            SoundManeger.Instance.playerSoundManager.PlaySound("defeatedSound");
            CameraController.Instance.PlayerDead();
            animator.SetTrigger("DieV2");
            // Recorded so that ReviveAndPlay can put the player back where this death happened.
            isFallingDown = true;
            playerPrePostion = transform.position;

            
        }
       
        ShieldParticleDisable();

        PlayerSoundManager.Instance.StopBikeRidingSound();
        SoundManeger.Instance.playerSoundManager.PlaySound("BikeColideWithObstacle");

        // Started by name; the continue prompt or tutorial step follows two seconds later.
        StartCoroutine("WaitForPlayerDie");
       
    }

    /// <summary>
    /// Restores a run after a death. It resets the camera and stance, clears bike mode and
    /// power-ups, turns off the killing obstacle's collider and repositions the player. A ragdoll
    /// death uses a spawn point chosen by lane, a plain death uses the recorded spot, and other
    /// deaths snap to the lane midpoint. The state is set to Idle here, and StartRunning picks
    /// Running or BikeRide 0.1 s later.
    /// </summary>
    public void ReviveAndPlay()
    {
        CameraController.Instance.changeCameraDistanceForHuman();
        PlayerStartStand();

        if (powerUpState != CharacterState.None)
        {
            currentState = powerUpState;
        }
        else
        {
            currentState = CharacterState.Running;
        }
        CamController.Instance.ResetMainCam();
        // reviveBikeModeDisable clears isBikemode, so StartRunning resumes on foot unless bike
        // mode is set again during its 0.1 s wait.
        reviveBikeModeDisable();
        powerUpDisable();
        if(collidedObject!=null)
        {
            collidedObject.collider.enabled = false;
        }
        swingMode = false;
        animator.SetTrigger("RunV1");

        if (Application.loadedLevelName == "GCGamePlay" )
        {
            CameraController.Instance.EnableSmoothFollow();
        }



        if (isRagDoll)
        {
            Debug.Log("PlayerManager.Instance.playerLane------>" + PlayerManager.Instance.playerLane);
            // Lane 1 moves the player to playerRightSpwn with lane index 1, and lane 2 moves it to
            // playerLeftSpwn with index -1. Any other lane value keeps the current position and
            // index.
            if (PlayerManager.Instance.playerLane == 1)
            {
                transform.position = playerRightSpwn.position;
                playerMoveCount = 1;
            }
            else if (PlayerManager.Instance.playerLane == 2)
            {
                transform.position = playerLeftSpwn.position;
                playerMoveCount = -1;
            }
        }
        else if (isFallingDown)
        {
            CameraController.Instance.Idle();
            isFallingDown = false;
            transform.position = playerPrePostion;
        }
        currentState = CharacterState.Idle;

        CameraController.Instance.StopCameraSlide();
        CameraController.Instance.ReviveAndPlayChageCameraYPOS();

        // The tutorial revive flag suppresses the grace shield particles; StartRunning clears that
        // flag.
        if(Singleton.Instance.tutorialReviveNPlayValue==1)
        {
            ShieldParticleDisable();
        }
        else
        {
                ShieldParticleEnable();
        }

        animator.speed = PlayerManager.Instance.onRunAnimatorSpeed;

        StartCoroutine(StartRunning());

        // A ragdoll revive was already placed at a spawn point, so only the other cases snap to
        // the lane. isRagDoll is cleared only after both checks that read it.
        if (!isRagDoll)
        {
            KeepPlayerOnTrack();
        }
        isRagDoll = false;

    }

    /// <summary>
    /// Sets the speed to 60, then to 70 half a second later, and stops itself by name.
    /// </summary>
    IEnumerator ReviveAndPlayContinue()
    {
        while (true)
        {
            float temp = PlayerManager.Instance.starterSpeed;
            float remainingSpeed = preLastSpeed - 65;
            remainingSpeed /= 4f;
            PlayerManager.Instance.speedMove = 60f;
            yield return new WaitForSeconds(0.5f);
            temp += remainingSpeed;
            PlayerManager.Instance.speedMove = 70f;
            StopCoroutine("ReviveAndPlayContinue");
        }
    }

    void test()
    {
        PlayerManager.Instance.speedMove = 80f;
    }
    /// <summary>
    /// Runs 0.1 s after ReviveAndPlay. Outside the tutorial it grants 3 s of passing through
    /// obstacles: isInvisibleMode is set now, the layer is still 14 from MakePlayerDead, and
    /// DisableInvisibleMode restores layer 8 when the Invoke fires.
    /// </summary>
    IEnumerator StartRunning()
    {
        yield return new WaitForSeconds(0.1f);
        if(Singleton.Instance.tutorialReviveNPlayValue==1)
        {
            Singleton.Instance.tutorialReviveNPlayValue = 0;
        }
        else
        {
            isInvisibleMode = true;
            Invoke("DisableInvisibleMode", 3f);
        }
        PlayerManager.Instance.isDead = false;
        PlayerManager.Instance.isPlaying = true;
        TouchController.Instance.isInputsDisabled = false;
        // Play resumes here: the player is alive and playing again, input is back on, and the
        // speed ramp starts.
        PlayerManager.Instance.playerSpeedIncreaseGradually();
		
		if(PlayerManager.Instance.isBikemode){
			currentState=CharacterState.BikeRide;
		}
		else
		{
			currentState = CharacterState.Running;
		}
		
		//To keep the player in track....
		pivot.parent = transform;
		// The pivot is reparented to the player and matched to its position and rotation, so it
		// follows the revived player.
		pivot.transform.position =transform.position;
		pivot.transform.rotation = transform.rotation;
		
    }
	/// <summary>
	/// Vehicles are passed through only with grace or shield. Unlike obstacle contacts, bike mode
	/// alone does not protect here.
	/// </summary>
	private void vehicleCollisionDetection(){
		if(BikeToManColiderControlMode || isInvisibleMode)
		{
			return;
		}
		MakePlayerDead(true, false, false);
	}

    /// <summary>
    /// Dispatches on the exact name of the entered object. Unity appends "(Clone)" to instantiated
    /// copies, which is why most cases match that form and a few also accept the plain name. Names
    /// not listed are ignored.
    /// </summary>
    void OnTriggerEnter(Collider target)
    {
        switch (target.collider.gameObject.name)
        {
			
            case "Jaguaar(Clone)":
				vehicleCollisionDetection();
                break;

            case "Bus(Clone)":
				vehicleCollisionDetection();
                break;

			case "Auto(Clone)":
				vehicleCollisionDetection();
				break;

            // Same steps as TequilePowerCheck, plus hiding the pickup. While the side view
            // animation is on, the pickup stays active and nothing changes.
            case "Tequila(Clone)":

                if (!CamController.Instance.sideViewAnim.enabled)
                {
                    Rest();
                    Time.timeScale = 1f;
                    target.collider.gameObject.SetActive(false);
                    _powerUpCurrentState = PowerUpType.Tequila;
                    Singleton.Instance.tequilaAnimPlaying = true;


                    IDictionary powerupLevels = (IDictionary)gameManager.powerupDetailsDict["Tequila"];
                    maximumLevels = powerupLevels.Count;

                    IDictionary levelDict = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
                    tequilaLevel = int.Parse((string)levelDict["Tequila"]);
                    if (maximumLevels != tequilaLevel)
                    {
                        gameManager.tequilaDurationValue = GetLevelValueForPowerup("Tequila", tequilaLevel, "Duration", maximumLevels);
                    }
                    else
                    {
                        gameManager.tequilaDurationValue = GetLevelValueForPowerup("Tequila", tequilaLevel, "Duration", maximumLevels);
                    }
                    CamController.Instance.EnableTequilaAnim();
                    SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
                }
				break;

			case "Tequila":

                if (!CamController.Instance.sideViewAnim.enabled)
                {
                    Rest();
                    Time.timeScale = 1f;
                    target.collider.gameObject.SetActive(false);
                    _powerUpCurrentState = PowerUpType.Tequila;
                    Singleton.Instance.tequilaAnimPlaying = true;


                    IDictionary powerupLevels = (IDictionary)gameManager.powerupDetailsDict["Tequila"];
                    maximumLevels = powerupLevels.Count;

                    IDictionary levelDict = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
                    tequilaLevel = int.Parse((string)levelDict["Tequila"]);
                    if (maximumLevels != tequilaLevel)
                    {
                        gameManager.tequilaDurationValue = GetLevelValueForPowerup("Tequila", tequilaLevel, "Duration", maximumLevels);
                    }
                    else
                    {
                        gameManager.tequilaDurationValue = GetLevelValueForPowerup("Tequila", tequilaLevel, "Duration", maximumLevels);
                    }
                    CamController.Instance.EnableTequilaAnim();
                    SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
                }
				break;


            // Same steps as SpritePowerCheck, plus hiding the pickup.
            case "Sprite(Clone)":

                if (!CamController.Instance.sideViewAnim.enabled)
                {
                    Rest();
                    Time.timeScale = 1f;
                target.collider.gameObject.SetActive(false);
                _powerUpCurrentState = PowerUpType.Sprites;
                Singleton.Instance.isSpirintShotAnimPlaying = true;


                    PlayerManager.Instance.isSprites = true;
                CameraController.Instance.EnableSprint();
                    SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");

                PlayerManager.Instance.onRunAnimatorSpeed = animator.speed;
                animator.speed = 0.9f;
                }
                break;

		case "Sprite":

                if (!CamController.Instance.sideViewAnim.enabled)
                {
                    Rest();
                    Time.timeScale = 1f;
                    target.collider.gameObject.SetActive(false);
                    _powerUpCurrentState = PowerUpType.Sprites;
                    Singleton.Instance.isSpirintShotAnimPlaying = true;


                    PlayerManager.Instance.isSprites = true;
                    CameraController.Instance.EnableSprint();
                    SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");

				    PlayerManager.Instance.onRunAnimatorSpeed = animator.speed;
				    animator.speed = 0.9f;

                }
                break;

            // The magnet uses icon index 0; the other timed pickups use 1 for shield, 2 for caps
            // doubler and 3 for bonus score.
            case "Magnet(Clone)":
                Rest();
                GameplayUIManager.Instance.powerUpIcon.sprite = GameplayUIManager.Instance.powerUpIcons[0];
                GameplayUIManager.Instance.powerUPBar.SetActive(true);
                magentCollecter.SetActive(true);
                target.collider.gameObject.SetActive(false);
                _powerUpCurrentState = PowerUpType.Magnet;
                if (GameplayUIManager.Instance.playerSexSelection == "Boy")
                {
                    magnetParticleEffectMale.SetActive(true);
                    magnetParticleEffectFemale.SetActive(false);
                }
                else
                {
                    magnetParticleEffectFemale.SetActive(true);
                    magnetParticleEffectMale.SetActive(false);
                }

                IDictionary powerupLevels1 = (IDictionary)gameManager.powerupDetailsDict["Magnet"];
                maximumLevels = powerupLevels1.Count;

                IDictionary levelDict1 = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
                magnetLevel = int.Parse((string)levelDict1["Magnet"]);
                if (maximumLevels != magnetLevel)
                {
                    gameManager.magnetDurationValue = GetLevelValueForPowerup("Magnet", magnetLevel, "Duration", maximumLevels);
                }
                else
                {
                    gameManager.magnetDurationValue = GetLevelValueForPowerup("Magnet", magnetLevel, "Duration", maximumLevels);
                }
                currentDuration = gameManager.magnetDurationValue;
                minusDuration = 0f;
                // Example: a 5 s magnet gives 0.0064.
                minusDuration = (float)(0.032 / currentDuration);
                stopTimer = false;
                target.gameObject.SetActive(false);
                SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
                break;

            // The shield lasts until the fill empties; meanwhile isInvisibleMode and layer 14 let
            // obstacles through.
            case "Shield(Clone)":
                Rest();
                GameplayUIManager.Instance.powerUPBar.SetActive(true);

                GameplayUIManager.Instance.powerUpIcon.sprite = GameplayUIManager.Instance.powerUpIcons[1];
                target.collider.gameObject.SetActive(false);
                _powerUpCurrentState = PowerUpType.Sheild;
                if (GameplayUIManager.Instance.playerSexSelection == "Boy")
                {
                    shieldParticleEffectMale.SetActive(true);
                }
                else
                {
                    shieldParticleEffectFemale.SetActive(true);
                }

                IDictionary powerupLevels2 = (IDictionary)gameManager.powerupDetailsDict["Shield"];
                maximumLevels = powerupLevels2.Count;

                IDictionary levelDict2 = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
                shieldLevel = int.Parse((string)levelDict2["Shield"]);
                if (maximumLevels != shieldLevel)
                {
                    gameManager.shieldDurationValue = GetLevelValueForPowerup("Shield", shieldLevel, "Duration", maximumLevels);
                }
                else
                {
                    gameManager.shieldDurationValue = GetLevelValueForPowerup("Shield", shieldLevel, "Duration", maximumLevels);
                }
                currentDuration = gameManager.shieldDurationValue;
                minusDuration = 0f;
                minusDuration = (float)(0.032 / currentDuration);
                stopTimer = false;
                InvisibleModeInstaiate();
                target.gameObject.SetActive(false);
                SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
                break;

            // Sets PlayerManager.isCapsDoubler, which stays true until powerUpDisable clears it
            // when the fill empties.
            case "CapsDoubler(Clone)":
                Rest();
                GameplayUIManager.Instance.powerUpIcon.sprite = GameplayUIManager.Instance.powerUpIcons[2];
                GameplayUIManager.Instance.powerUPBar.SetActive(true);

                target.collider.gameObject.SetActive(false);
                _powerUpCurrentState = PowerUpType.CapsDoubler;
                if (GameplayUIManager.Instance.playerSexSelection == "Boy")
                {
                    capsDoublerParticleEffectMale.SetActive(true);
                    capsDoublerParticleEffectFemale.SetActive(false);
                }
                else
                {
                    capsDoublerParticleEffectFemale.SetActive(true);
                    capsDoublerParticleEffectMale.SetActive(false);
                }

                IDictionary powerupLevels3 = (IDictionary)gameManager.powerupDetailsDict["CapsDoubler"];
                maximumLevels = powerupLevels3.Count;

                IDictionary levelDict3 = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
                capsDoublerLevel = int.Parse((string)levelDict3["CapsDoubler"]);
                if (maximumLevels != capsDoublerLevel)
                {
                    gameManager.capsDoublerDurationValue = GetLevelValueForPowerup("CapsDoubler", capsDoublerLevel, "Duration", maximumLevels);
                }
                else
                {
                    gameManager.capsDoublerDurationValue = GetLevelValueForPowerup("CapsDoubler", capsDoublerLevel, "Duration", maximumLevels);
                }
                currentDuration = gameManager.capsDoublerDurationValue;
                minusDuration = 0f;
                minusDuration = (float)(0.032 / currentDuration);
                stopTimer = false;
                PlayerManager.Instance.isCapsDoubler = true;
                SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
                break;

           
            // Runs at bike speed with motion blur at 0.8. When it ends, powerUpDisable drops blur
            // to 0.6 and the speed back to onRunSpeed. The level's "Multiplier" value is added now
            // and taken off at the end.
            case "BonusScore(Clone)":
                Rest();
                GameplayUIManager.Instance.powerUpIcon.sprite = GameplayUIManager.Instance.powerUpIcons[3];
                GameplayUIManager.Instance.powerUPBar.SetActive(true);

                target.collider.gameObject.SetActive(false);
                _powerUpCurrentState = PowerUpType.BonusScore;
                PlayerManager.Instance.speedMove = PlayerManager.Instance.onBikeSpeed;
                CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled = true;
                PlayerManager.Instance.blurAmount = 0.8f;
                if (GameplayUIManager.Instance.playerSexSelection == "Boy")
                {
                    bonusScoParticleEffectMale.SetActive(true);
                    bonusScoParticleEffectFemale.SetActive(false);
                }
                else
                {
                    bonusScoParticleEffectFemale.SetActive(true);
                    bonusScoParticleEffectMale.SetActive(false);
                }
                IDictionary powerupLevels4 = (IDictionary)gameManager.powerupDetailsDict["BonusScore"];
                maximumLevels = powerupLevels4.Count;

                IDictionary levelDict4 = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
                bonusScoreLevel = int.Parse((string)levelDict4["BonusScore"]);
                if (maximumLevels != bonusScoreLevel)
                {
                    gameManager.bonusScoreValue = GetLevelValueForPowerup("BonusScore", bonusScoreLevel, "Duration", maximumLevels);
                }
                else
                {
                    gameManager.bonusScoreValue = GetLevelValueForPowerup("BonusScore", bonusScoreLevel, "Duration", maximumLevels);
                }
                currentDuration = gameManager.bonusScoreValue;
                minusDuration = 0f;
                minusDuration = (float)(0.032 / currentDuration);
                int multipliervalue1 = GetLevelValueForPowerup("BonusScore", bonusScoreLevel, "Multiplier", maximumLevels);
                PlayerManager.Instance.multiplier = PlayerManager.Instance.multiplier + multipliervalue1;
                GameplayUIManager.Instance.MultiplierText.text = PlayerManager.Instance.multiplier.ToString() + "X";
                stopTimer = false;

                PlayerManager.Instance.isBonusScore = true;
                SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
                break;

            // Same as the "(Clone)" case above, for a pickup whose name has no suffix.
            case "BonusScore":
                Rest();
                GameplayUIManager.Instance.powerUpIcon.sprite = GameplayUIManager.Instance.powerUpIcons[3];
                GameplayUIManager.Instance.powerUPBar.SetActive(true);

                target.collider.gameObject.SetActive(false);
                _powerUpCurrentState = PowerUpType.BonusScore;
                PlayerManager.Instance.speedMove = PlayerManager.Instance.onBikeSpeed;
                CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled = true;
                PlayerManager.Instance.blurAmount = 0.8f;
                if (GameplayUIManager.Instance.playerSexSelection == "Boy")
                {
                    bonusScoParticleEffectMale.SetActive(true);
                    bonusScoParticleEffectFemale.SetActive(false);
                }
                else
                {
                    bonusScoParticleEffectFemale.SetActive(true);
                    bonusScoParticleEffectMale.SetActive(false);
                }
                IDictionary powerupLevels5 = (IDictionary)gameManager.powerupDetailsDict["BonusScore"];
                maximumLevels = powerupLevels5.Count;

                IDictionary levelDict5 = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
                bonusScoreLevel = int.Parse((string)levelDict5["BonusScore"]);
                if (maximumLevels != bonusScoreLevel)
                {
                    gameManager.bonusScoreValue = GetLevelValueForPowerup("BonusScore", bonusScoreLevel, "Duration", maximumLevels);
                }
                else
                {
                    gameManager.bonusScoreValue = GetLevelValueForPowerup("BonusScore", bonusScoreLevel, "Duration", maximumLevels);
                }
                    currentDuration = gameManager.bonusScoreValue;
                minusDuration = 0f;
                minusDuration = (float)(0.032 / currentDuration);
                int multipliervalue2 = GetLevelValueForPowerup("BonusScore", bonusScoreLevel, "Multiplier", maximumLevels);
                PlayerManager.Instance.multiplier = PlayerManager.Instance.multiplier + multipliervalue2;
                GameplayUIManager.Instance.MultiplierText.text = PlayerManager.Instance.multiplier.ToString() + "X";
                stopTimer = false;
         
                PlayerManager.Instance.isBonusScore = true;
                SoundManeger.Instance.playerSoundManager.PlaySound("powerUpCrateBreakingSound");
                break;
            

            // Each gem adds one to PlayerManager.Gems and disables the trigger so it cannot count
            // twice. The awards fire only when a pickup makes the count exactly 50 or 100. Each
            // needs its flag on this object still set, a stored "0" for that achievement and
            // UnlockAllAchievement not "1". It then adds one to the multiplier, saves, and reports
            // to SocialAll.
            case "Gems(Clone)":
                {
                    PlayerManager.Instance.gemsParticleEffectEnable = true;
                    PlayerManager.Instance.Gems++;
                    target.collider.enabled = false;

                    if (gemsCollector && PlayerManager.Instance.Gems == 50)
                    {
                        IDictionary AchievementDict = (IDictionary)gameManager.playerDetailsDict["Achievements"];

                            achievementValueCheck = int.Parse((string)AchievementDict["GemsCollector"]);

                        if (achievementValueCheck == 0)
                        {
                            int value = int.Parse((string)gameManager.playerDetailsDict["UnlockAllAchievement"]);
                            if (value != 1)
                            {
                                GameplayUIManager.Instance.PlayAnimateForAchievementPanel();
                                GameplayUIManager.Instance.achievementText.text = "Gems Collector!! You've collected 50 Gems";
                                gemsCollector = false;

                                achievementValueCheck = 1;
                                AchievementDict["GemsCollector"] = achievementValueCheck.ToString();
                                PlayerManager.Instance.multiplier += 1;
                                GameplayUIManager.Instance.MultiplierText.text = "Multiplier: " + PlayerManager.Instance.multiplier.ToString() + "X";
                                string playerAchiveDetailsSave = MiniJSON.Json.Serialize(gameManager.playerDetailsDict);
                                DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey, playerAchiveDetailsSave);

                                //Post social network
                                SocialAll.Instance.CallAchievement(9,"Gems collector");
                            }
                        }
                        
                    }
                    if (bauble && PlayerManager.Instance.Gems == 100)
                    {
                        IDictionary AchievementDict = (IDictionary)gameManager.playerDetailsDict["Achievements"];
                        achievementValueCheck = int.Parse((string)AchievementDict["Bauble"]);
                        if (achievementValueCheck == 0)
                        {
                            int value = int.Parse((string)gameManager.playerDetailsDict["UnlockAllAchievement"]);
                            if (value != 1)
                            {
                                GameplayUIManager.Instance.PlayAnimateForAchievementPanel();

                                GameplayUIManager.Instance.achievementText.text = "Bauble!! You've collected 100 Gems";
                                bauble = false;
                                achievementValueCheck = 1;
                                AchievementDict["Bauble"] = achievementValueCheck.ToString();
                                PlayerManager.Instance.multiplier += 1;
                                GameplayUIManager.Instance.MultiplierText.text = PlayerManager.Instance.multiplier.ToString() + "X";
                                string playerAchiveDetailsSave = MiniJSON.Json.Serialize(gameManager.playerDetailsDict);
                                DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey, playerAchiveDetailsSave);

                                SocialAll.Instance.CallAchievement(10, "Bauble");
                            }
                        }
                    }
                    // Every gem rewrites and saves the whole player record through
                    // UpdateGemsInDict.
                    UpdateGemsInDict();
                    SoundManeger.Instance.playerSoundManager.PlaySound("GemsSound");
                }
                break;

        }
    }


    /// <summary>
    /// Hides the pickup and adds the named power-up's level duration to currentDuration, so a
    /// matching pickup extends the time instead of restarting it. Example: 3 s left plus a level
    /// duration of 6 gives 9. Whatever powerName is, the level and value land in spriteLevel and
    /// spritesDurationValue, and minusDuration and the fill are left unchanged.
    /// </summary>
    private void GetSamePowerPowerUP(string powerName,Collider powerUpCollider)
    {
        powerUpCollider.collider.gameObject.SetActive(false);

        IDictionary powerupLevels = (IDictionary)gameManager.powerupDetailsDict[powerName];
        maximumLevels = powerupLevels.Count;

        IDictionary levelDict = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
        spriteLevel = int.Parse((string)levelDict[powerName]);
        if (maximumLevels != spriteLevel)
        {
            gameManager.spritesDurationValue = GetLevelValueForPowerup(powerName, spriteLevel, "Duration", maximumLevels);
        }
        else
        {
            gameManager.spritesDurationValue = GetLevelValueForPowerup(powerName, spriteLevel, "Duration", maximumLevels);
        }
        stopTimer = false;
            currentDuration = gameManager.spritesDurationValue + currentDuration;
    }

    /// <summary>
    /// Stores the gem count as a string and saves the whole dictionary as one MiniJSON string under
    /// playerDetailsKey.
    /// </summary>
    public void UpdateGemsInDict()
    {
        gameManager.playerDetailsDict["GemsCollected"] = PlayerManager.Instance.Gems.ToString();
        
        string playerDataGemsData = MiniJSON.Json.Serialize(gameManager.playerDetailsDict);
        DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey, playerDataGemsData);
    }

	//Constant method for getting string or int value
	public int GetClipValue(string powerupName,int levelNumber,string key)
	{
		IDictionary powerupLevels=(IDictionary)gameManager.powerupDetailsDict[powerupName];
		IDictionary dataDict=(IDictionary)powerupLevels["Level"+levelNumber];
		
		return int.Parse((string)dataDict[key]);
	}


    /// <summary>
    /// Layer 8 is the number the player returns to after shield or revive protection.
    /// </summary>
    public void DisableInvisibleMode()
    {
        gameObject.layer = 8;
        isInvisibleMode = false;
        ShieldParticleDisable();
    }


    /// <summary>
    /// Gives the same result as DisableInvisibleMode. ShieldParticleDisable does not read
    /// isInvisibleMode, so the order of the two steps does not matter.
    /// </summary>
    public void DisableInvisibleModeForWheeling()
    {
        gameObject.layer = 8;
        ShieldParticleDisable();
        isInvisibleMode = false;
    }

    /// <summary>
    /// Layer 14 is the same number MakePlayerDead uses; the pass-through checks read
    /// isInvisibleMode.
    /// </summary>
    public void InvisibleModeInstaiate()
    {
        gameObject.layer = 14;
        isInvisibleMode = true;
    }


    void DisableMagnetMode()
    {
        magentCollecter.SetActive(false);
    }


	/// <summary>
	/// Ends grace and stops the fill timer. It does not touch the fill image, minusDuration or
	/// _powerUpCurrentState.
	/// </summary>
	public void ResetVar()
	{
		BikeToManColiderControlMode=false;
		stopTimer = true;
		currentDuration = 0;
    }

    public void TimeScaleReset()
    {
        Time.timeScale = 1f;
    }



    public void LoadHome()
    {
        Debug.Log("Loading home");
        GameplayUIManager.Instance.mainmenuLoad.SetActive(true);
       
    }

    /// <summary>
    /// Animation Events.....
    /// </summary>
    public void PlayRollingJumpAnim()
    {
        // Only sets the Jumping state.
        currentState = CharacterState.Jumping;
    }

    /// <summary>
    /// Clears the power-up state only if tequila is still the current one, so a power-up picked up
    /// during the tequila animation keeps running. The Singleton flags are cleared either way.
    /// </summary>
    public void TequilaReset()
    {
        if (_powerUpCurrentState == PowerUpType.Tequila)
        {
            ResetVar();
            Singleton.Instance.tequilaAnimPlaying = false;
            Singleton.Instance.tequilaCollectedSecTime = false;
            _powerUpCurrentState = PowerUpType.None;

        }

        else
        {
            Singleton.Instance.tequilaAnimPlaying = false;
            Singleton.Instance.tequilaCollectedSecTime = false;
        }
        
    }

    /// <summary>
    /// Same as the Sprites case of powerUpDisable, except that it sets the state to None whatever
    /// power-up is current.
    /// </summary>
    public void SpiritShotDisable()
    {
        PlayerManager.Instance.isSprites = false;
        Singleton.Instance.isSpirintShotAnimPlaying = false;
        _powerUpCurrentState = PowerUpType.None;
        animator.speed = PlayerManager.Instance.onRunAnimatorSpeed;
    }

}
