/*
 * Runs the player's state during a run: score, distance, caps (coinCount), multiplier, gems and
 * speed, plus milestone effects along the distance. Awake sets the static Instance and activates
 * the character named in the Singleton profile. OnEnable and Start read the multiplier, coins and
 * gems from playerDetailsDict and, when asked, a saved checkpoint from savedGameDetail. Each
 * frame, while playerStartRun is set and the run is neither paused nor over, UpdateAllActions adds
 * score; DistanceCount then advances distance, steps speed, sky and camera effects, and checks
 * distance achievements. Achievements raise the multiplier and save the profile through
 * DatabaseManager, and two repeating timers raise the static CabsIncreaseEvent and GameSpeedEvent.
 */
using UnityEngine;
using System.Collections;
using System;
using MiniJSON;
using System.Collections.Generic;

public class PlayerManager : MonoBehaviour 
{
	public float blurAmount;
	public float starterSpeed;
	public float speedMove;
	public float maxSpeedMove;
	public float onBikeSpeed;
	public float onRunSpeed;
	/// <summary>
	/// Copied into life by both Start and Reset.
	/// </summary>
	public float starterLife = 1.0f;
	public float onRunAnimatorSpeed = 1.0f;
	[HideInInspector]
	public int multiplier = 1;
	/// <summary>
	/// Cap totals (coins held before the run plus this run's coinCount) at which CapsUpdate awards
	/// Collector, Grabber and Nab.
	/// </summary>
	private int collectedTenThousand=10000;
	private int collectedTwentyFiveThousand=25000;
	private int collectedFiftyThousand=50000;
	[HideInInspector]
	public float life = 3f;
	public int totalNoOfShots;
	public int noOfRightHits;
	/// <summary>
	/// Coins owned when the component was enabled, read in OnEnable. CapsUpdate adds coinCount to
	/// this to test the cap thresholds.
	/// </summary>
	private int playerCurrentCoinCount;
	[HideInInspector]
	public float distance = 0;
	[HideInInspector]
	public bool isPlaying = false;
	[HideInInspector]
	public bool pause = false;
	[HideInInspector]
	public bool isDead = false;
	[HideInInspector]
	public float score = 0;
	[HideInInspector]
	public int Gems;
	[HideInInspector]
	public int coinCount = 0;
	[HideInInspector]
	public int playerLane;				//0 - left  || 1 - center || 2 - right
	[HideInInspector]
	public int currentThiefNumber = 1;			// 1 = bad || 2 - normal ||  3 - good || 4 - too good
	[HideInInspector]
	public int previousThiefNumber;
	[HideInInspector]
	public bool isPowerUpEnable;
	public GameObject mainCamera;
	public PlayerControllerMove[] playerControllerObjRefs;
	[HideInInspector]
	public PlayerControllerMove	playerControllerObjRef;
	public Material[] playerMaterial;
	public Mesh[] playerMeshs;
	public Texture2D[] playerTextures;
	public Texture2D[] playerTexturesNormal;
	public Texture2D[] playerCurrenctTexture;
	public SkinnedMeshRenderer[] playerSkin;
	public GameObject[] PlayerCharacter;
	public GameObject cameraManager;
	/// <summary>
	/// Taken from Singleton.GetInstance when the component is created. Every profile and checkpoint
	/// read or write in this class goes through its dictionaries.
	/// </summary>
	private Singleton gameManager = Singleton.GetInstance();
	[HideInInspector]
	public bool isMoveLeftRight = false;
	[HideInInspector]
	public bool isCurveTurn = false;
	[HideInInspector]
	public bool isBikeToManKeepInTrack = false;
	public static int thiefNumberfromPlist;
	/// <summary>
	/// Assigned in Awake. Other scripts and this class reach the active PlayerManager through it,
	/// so the last one to wake replaces any earlier one.
	/// </summary>
	public static PlayerManager Instance;
	public bool PowerShotIsEnable;
	[HideInInspector]
	public int thiefLimit = 5;
	[HideInInspector]
	public bool playerStartRun;
	[HideInInspector]
	public bool isRCSSPowerUp;
	[HideInInspector]
	public bool isBonusScore;
	[HideInInspector]
	public bool isCapsDoubler;
	[HideInInspector]
	public bool isUltra;
	[HideInInspector]
	public bool isTeqila;
	[HideInInspector]
	public bool isSprites;
	[HideInInspector]
	public bool isBikemode;
	[HideInInspector]
	public bool isBikeVerticalBarZero;
	[HideInInspector]
	public bool isEnableCurve;
	[HideInInspector]
	public int isBikeDuration = 5;
	[HideInInspector]
	public bool isRain;
	[HideInInspector]
	public bool isSnow;
	[HideInInspector]
	public int skyDuration;
	[HideInInspector]
	public bool isBikeWheeling = false;
	public bool isLady = false;
	/// <summary>
	/// Each flag starts true and is cleared when its distance achievement is awarded, so a
	/// component awards each at most once.
	/// </summary>
	[HideInInspector]
	public bool cross5KM = true;
	[HideInInspector]
	public bool cross15KM = true;
	[HideInInspector]
	public bool cross25KM = true;
	[HideInInspector]
	public bool cross50KM = true;
	[HideInInspector]
	public bool cross100KM = true;
	/// <summary>
	/// Same once-only role as the distance flags, for the cap achievements in CapsUpdate.
	/// </summary>
	[HideInInspector]
	public bool collect10000Caps = true;
	[HideInInspector]
	public bool collect25000Caps = true;
	[HideInInspector]
	public bool collect50000Caps = true;

	public bool playerLife;
	#region Mine

	/// <summary>
	/// Flag-and-target pairs that DistanceCount uses to fire each milestone once. The int holds the
	/// distanceCeiling at which the matching flag clears again.
	/// </summary>
	private int beforeCheck;
	private bool callMeOnce;
	private int beforeCurveTurnEnable;
	private bool isCallForCurveTurn;
	private int beforeCheckForDynamicSky;
	private bool isCallForDynamicSky;
	/// <summary>
	/// Current _Blend value on skyboxmaterial. OnEnable sets it to 0.7, and DistanceCount moves it
	/// in steps of 0.1 between 0 and about 0.7.
	/// </summary>
	private float skyBlendValue;
	private string selectedCharacter;
	[HideInInspector]
	public int playerNumber;

	#endregion

	public Material skyboxmaterial;
	[HideInInspector]
	public bool gemsParticleEffectEnable;
	[HideInInspector]
	public float midPointLaneX1;
	[HideInInspector]
	public float midPointLaneX2;
	[HideInInspector]
	public float midPointLaneX3;
	[HideInInspector]
	public float midPointLaneZ1;
	[HideInInspector]
	public float midPointLaneZ2;
	[HideInInspector]
	public float midPointLaneZ3;
	[HideInInspector]
	public int slowMotionJumpCount;
	[HideInInspector]
	public int bikeStartCount;
	[HideInInspector]
	public int bikeWheeliCount;
	public float bikeBarIncrementValue;
	public Shader bumpDefuse;
	public Shader defuse;

	#region Event

	public delegate void CabsIncreaseDelegate();
	/// <summary>
	/// Raised by powerUpCreationMode, CoinIncreaseMode and ObstacleIncreseMode without a null
	/// check. A subscriber must be attached before those run, or invoking the empty event throws.
	/// </summary>
	public static event CabsIncreaseDelegate CabsIncreaseEvent;

	public delegate void GameSpeedDelegate();
	public static event GameSpeedDelegate GameSpeedEvent;

	#endregion

	/// <summary>
	/// Instance must be assigned before PlayerSelection, which writes through
	/// Instance.playerNumber. GameplayUIManager.Instance must already exist when this runs.
	/// </summary>
	void Awake () {
		// Score and distance grow by a fixed amount per frame rather than per second, so this
		// frame cap sets how fast they rise.
		Application.targetFrameRate = 60;
		speedMove = starterSpeed;
		Instance = this;
		GameplayUIManager.Instance.playerSexSelection = gameManager.characterSelected;
		PlayerSelection ();
	}

	void OnEnable () {
		skyBlendValue = 0.7f;
		skyboxmaterial.SetFloat("_Blend",skyBlendValue);
		// Profile values are stored as strings and parsed here. A non-numeric value makes
		// int.Parse throw.
		multiplier = int.Parse((string)gameManager.playerDetailsDict["MultiplierValue"]);
		GameplayUIManager.Instance.playerSexSelection = gameManager.characterSelected;
		SelectedPleayer();
		// Snapshot of the coins owned before this run. CapsUpdate adds coinCount to it.
		playerCurrentCoinCount = int.Parse((string)gameManager.playerDetailsDict["Coins"]);
	}
	
	void Start () {
		Gems = int.Parse((string)gameManager.playerDetailsDict["GemsCollected"]);
		GameplayUIManager.Instance.gemsText.text = Gems.ToString();
		GameplayUIManager.Instance.MultiplierText.text = Instance.multiplier.ToString()+"X";
		score = 0;
		distance = 0;
		life = starterLife;
		pause = false;
		AudioListener.pause = false;
		// Both timers first fire one second after Start. After that, DeadTurnCome repeats every 25
		// seconds and powerUpCreationMode every 10.
		InvokeRepeating("DeadTurnCome", 1f, 25f);
		InvokeRepeating("powerUpCreationMode", 1f, 10f);
		// Start point for the whole-second run time that UpdateAllActions writes to time.
		starttime = Time.time;
		// A loaded checkpoint goes on from what SaveGameDetails wrote, once; with nothing saved the run starts from zero.
		if(gameManager.shouldRestoreGame && (string)gameManager.savedGameDetail["IsSavedData"] == "true")
		{
			score = float.Parse((string)gameManager.savedGameDetail["Score"]);
			coinCount = int.Parse((string)gameManager.savedGameDetail["Coins"]);
			// Both speedMove and onRunSpeed take the saved speed, because DistanceCount steps
			// speed up from onRunSpeed.
			speedMove = onRunSpeed = float.Parse((string)gameManager.savedGameDetail["GameSpeed"]);
			ObstacleManager.Instance.staticObstaclePercentage = float.Parse((string)gameManager.savedGameDetail["StaticObstaclePercentage"]);
			ObstacleManager.Instance.dynamicObstaclePercentage = float.Parse((string)gameManager.savedGameDetail["DynamicObstaclePercentage"]);
		}
		// The restore request applies to this Start only.
		gameManager.shouldRestoreGame = false;
	}
	private float starttime;
	private float fraction;

	[HideInInspector]
	public string time;
	void Update () {
		UpdateAllActions ();
	}

	[HideInInspector]
	public int after;
	private int tutorialStatus=1;
	[HideInInspector]
	public int achievementValueCheck;

	public void PlayerSelection()
	{
		if (isLady) {
			GameplayUIManager.Instance.playerSexSelection="Female";
			gameManager.characterSelected="Female";
		}
		
		// The profile's SelectedCharacter decides the character. Only "Boy" and "Female" are
		// matched; any other value leaves playerControllerObjRef unset, and then ScoreUpdate adds
		// nothing.
		gameManager.characterSelected = (string)gameManager.playerDetailsDict ["SelectedCharacter"];

		GameplayUIManager.Instance.playerSexSelection = gameManager.characterSelected;
		switch (GameplayUIManager.Instance.playerSexSelection) {
		case "Boy":
			// Index 0 is the boy in both playerControllerObjRefs and PlayerCharacter. The other
			// character is deactivated, and the camera manager is told by message name which one
			// to follow.
			Instance.playerNumber=0;
			
			playerControllerObjRef = playerControllerObjRefs[Instance.playerNumber];
			PlayerCharacter[Instance.playerNumber].SetActive(true);
			PlayerCharacter[1].SetActive(false);
			cameraManager.SendMessage("BoyTargetFollow");
			break;
		case "Female":
			Instance.playerNumber=1;
			
			playerControllerObjRef = playerControllerObjRefs[Instance.playerNumber];
			PlayerCharacter[Instance.playerNumber].SetActive(true);
			PlayerCharacter[0].SetActive(false);
			cameraManager.SendMessage("LadyTargetFollow");
			break;
		}		
	}


	/// <summary>
	/// Refreshes tutorialStatus from the profile, and DeadTurnCome reads the value stored here.
	/// Only at status 0 and in a live, unpaused run does it raise CabsIncreaseEvent (while
	/// staticCapsPercentage is at most 100) and GameSpeedEvent (while staticObstaclePercentage is
	/// below 100).
	/// </summary>
	public void powerUpCreationMode()
	{
		tutorialStatus =int.Parse((string)Singleton.Instance.playerDetailsDict["TutorialStatus"]);
		if(tutorialStatus==0)
		{
			isPowerUpEnable=true;
			if(ObstacleManager.Instance.staticCapsPercentage <= 100 && !pause && !isDead)
			{
				CabsIncreaseEvent();
			}
			else
			{
				CancelInvoke("CoinIncreaseMode");
			}
			if(ObstacleManager.Instance.staticObstaclePercentage < 100 && !pause && !isDead)
			{
				GameSpeedEvent();
			}
			else
			{
				CancelInvoke("ObstacleIncreseMode");
			}
		}
	}
	/// <summary>
	/// Sets isEnableCurve once the last-read tutorialStatus is 0; this class never clears it.
	/// </summary>
	public void DeadTurnCome()
	{
		if(tutorialStatus==0)
		{
			isEnableCurve = true;
		}
	}
	/// <summary>
	/// Same test as the speed half of powerUpCreationMode, for use as its own repeating call. It
	/// cancels any repeating Invoke of itself once the limit is reached or the run is paused or
	/// over.
	/// </summary>
	public void ObstacleIncreseMode()
	{
		Debug.Log("Obstacle percentage=");
		if(ObstacleManager.Instance.staticObstaclePercentage < 100 && !pause && !isDead)
		{
			GameSpeedEvent();
		}
		else
		{
			CancelInvoke("ObstacleIncreseMode");
		}
	}

	/// <summary>
	/// Cap counterpart of ObstacleIncreseMode, with the same self-cancel rule.
	/// </summary>
	public void CoinIncreaseMode()
	{
		if(ObstacleManager.Instance.staticCapsPercentage <= 100 && !pause && !isDead)
		{
			CabsIncreaseEvent();
		}
		else
		{
			CancelInvoke("CoinIncreaseMode");
		}
	}

	/// <summary>
	/// Gated on playerStartRun and a live, unpaused run, so score, distance, milestones and run
	/// time freeze during pause and after death.
	/// </summary>
	void UpdateAllActions()
	{
		if(Instance.playerStartRun && !pause && !isDead)
		{
			ScoreUpdate(0);
			GemsCount();
			MultiplierCount();
			// The run's time in whole seconds, which the lose screen shows.
			time = ((int)(Time.time - starttime)).ToString();
		}
	}
	/// <summary>
	/// Coroutine form of the same per-frame step, without the run-time update.
	/// </summary>
	IEnumerator UpdateAction()
	{
		while(true)
		{
			if(Instance.playerStartRun && !pause && !isDead)
			{ 
				ScoreUpdate(0);
				GemsCount();
				MultiplierCount();
			}
			yield return 0;
		}
	}
	
	/// <summary>
	/// A normal frame adds speedMove/maxSpeedMove + deltaTime/2 + 8. For example, speedMove 40,
	/// maxSpeedMove 80 and deltaTime 1/60 give 0.5 + 0.008 + 8 ≈ 8.51. A bonus frame adds
	/// speedMove/maxSpeedMove + 0.04 + 14×multiplier, so multiplier 2 gives 28.54. DistanceCount
	/// runs only from here.
	/// </summary>
	public void ScoreUpdate(int value)
	{
		if (playerControllerObjRef) 
		{
			switch (isBonusScore) 
			{
			case false:
				score += (speedMove / maxSpeedMove) + (Time.deltaTime/2) + 8f;
				break;
			case true:
				score += (speedMove / maxSpeedMove) + 0.04f + (14*Instance.multiplier);
				break;
			}
			// Shown rounded up, so 8.51 displays as 9.
			GameplayUIManager.Instance.scoreText.text = ((int)System.Math.Ceiling (score)).ToString ();
			DistanceCount ();
		}
	}
	
	/// <summary>
	/// With isCapsDoubler the pickup counts twice and adds 6 score instead of 4. For example, value
	/// 5 adds 10 coins, and the doubled value also fills the bike bar when not on the bike.
	/// </summary>
	public void CapsUpdate(int value)
	{
		switch (isCapsDoubler) {
		case false:
			coinCount += value;
			score +=4f;
			break;
		case true:	
				value *= 2;
			coinCount += value;
			score +=6f;
			break;
		}
		if (!isBikemode) {
			BikeVerticalBar (value);
		}

			// Awarded when this pickup takes the total to or past the threshold, so a doubled
			// pickup that jumps past it counts too.
			int totalCaps = playerCurrentCoinCount + coinCount;
			// Example: with 9995 coins before the run and coinCount reaching 10 on a pickup of 10,
			// totalCaps is 10005. Then 9995 < 10000 <= 10005, so Collector fires.
			if(collect10000Caps==true && collectedTenThousand>totalCaps - value && collectedTenThousand<=totalCaps)
			{
				int UnlockedAchievement=int.Parse((string)gameManager.playerDetailsDict["UnlockAllAchievement"]);
				
				// UnlockAllAchievement equal to 1 skips the award and leaves the flag set.
				if(UnlockedAchievement!=1)
				{
					GameplayUIManager.Instance.PlayAnimateForAchievementPanel();	
					GameplayUIManager.Instance.achievementText.text="Collector!! Collected 10000 caps";
					IDictionary achievementDict=(IDictionary)gameManager.playerDetailsDict["Achievements"];
					achievementValueCheck=int.Parse((string)achievementDict["Collector"]);
					collect10000Caps=false;
					achievementValueCheck=1;
					achievementDict["Collector"]=achievementValueCheck.ToString();
					// Each award adds one to the multiplier, which bonus scoring uses, and saves
					// the whole profile through UpdateAchievementInDict.
					Instance.multiplier++;
					GameplayUIManager.Instance.MultiplierText.text = Instance.multiplier.ToString()+"X";
					UpdateAchievementInDict();
					SocialAll.Instance.CallAchievement(6,"Collector");
				}
				
			}
			if(collect25000Caps==true && collectedTwentyFiveThousand>totalCaps - value && collectedTwentyFiveThousand<=totalCaps)
			{
				
				int UnlockedAchievement=int.Parse((string)gameManager.playerDetailsDict["UnlockAllAchievement"]);
				
				if(UnlockedAchievement!=1)
				{
					GameplayUIManager.Instance.PlayAnimateForAchievementPanel();	
					GameplayUIManager.Instance.achievementText.text="Grabber!! Collected 25000 caps";
					IDictionary achievementDict=(IDictionary)gameManager.playerDetailsDict["Achievements"];
					achievementValueCheck=int.Parse((string)achievementDict["Grabber"]);
					collect25000Caps=false;
					achievementValueCheck=1;
					achievementDict["Grabber"]=achievementValueCheck.ToString();
					Instance.multiplier++;
					GameplayUIManager.Instance.MultiplierText.text = Instance.multiplier.ToString()+"X";
					UpdateAchievementInDict();
					SocialAll.Instance.CallAchievement(7,"Grabber");
				}
				
			}
			if(collect50000Caps==true && collectedFiftyThousand>totalCaps - value && collectedFiftyThousand<=totalCaps)
			{
				
				int UnlockedAchievement=int.Parse((string)gameManager.playerDetailsDict["UnlockAllAchievement"]);
				
				if(UnlockedAchievement!=1)
				{
					GameplayUIManager.Instance.PlayAnimateForAchievementPanel();	
					GameplayUIManager.Instance.achievementText.text="Nab!! Collected 50000 caps";
					IDictionary achievementDict=(IDictionary)gameManager.playerDetailsDict["Achievements"];
					achievementValueCheck=int.Parse((string)achievementDict["Nab"]);
					collect50000Caps=false;
					achievementValueCheck=1;
					achievementDict["Nab"]=achievementValueCheck.ToString();
					Instance.multiplier++;
					GameplayUIManager.Instance.MultiplierText.text = Instance.multiplier.ToString()+"X";
					UpdateAchievementInDict();
					SocialAll.Instance.CallAchievement(8,"Nab");
		}
				
			}
	}
	private void BikeVerticalBar(int value)
	{
		GameplayUIManager.Instance.VerticalBarIncrease(value);
	}
	
	public void DistanceCount()
	{
		#region distance count
		// 0.4 per scored frame, about 24 units a second at 60 fps.
		distance += 0.400f;
		after = (int)System.Math.Ceiling (distance);
		// after is the displayed whole distance: for distance 12.4, ceiling is 13 and after is 12;
		// distanceCeiling is 13.
		after = after - 1;
		int distanceCeiling = after + 1;
		#endregion

		#region distance canculation

		// Because distanceCeiling holds the same value over several frames, the flag stops a 500
		// milestone firing more than once; it clears when distanceCeiling reaches milestone plus
		// 499.
		if(callMeOnce==false){
			// Example: when distanceCeiling reaches 500, speed steps and the flag then holds until
			// distanceCeiling is 999. At 1000 the milestone can fire again.
			if(distanceCeiling % 500==0)
			{
				

				beforeCheck=distanceCeiling+499;
				callMeOnce=true;
				// Speed rises only while speedMove is at or below maxSpeedMove, by 2 from
				// onRunSpeed; for example, 40 becomes 42. Because the test comes before the add,
				// speedMove can finish up to 2 above maxSpeedMove.
				if(maxSpeedMove>= speedMove)
				{
					onRunSpeed=onRunSpeed+2;
					speedMove=onRunSpeed;

					// Animator speed rises 0.1 per milestone: the boy's only while below 1.0, the
					// female's while at most 1.2. They therefore top out near 1.0 and 1.3.
					switch (GameplayUIManager.Instance.playerSexSelection) {
					case "Boy":
						if(playerControllerObjRef.animator.speed < 1.0f)
						{
							playerControllerObjRef.animator.speed = playerControllerObjRef.animator.speed+0.1f; 
						}
						break;
					case "Female":
						if(playerControllerObjRef.animator.speed <=1.2)
						{
							playerControllerObjRef.animator.speed = playerControllerObjRef.animator.speed+0.1f; 
						}
						break;
					}

				
				}
				
				// Runs at every 500 milestone even when speed did not rise, so blur follows the
				// current speedMove.
				playerSpeedIncreaseGradually();
			}
			
			
		}
		else if(beforeCheck==distanceCeiling){
			callMeOnce=false;
		}

		
		#endregion


		#region dynamic Sky
		
		if(isCallForDynamicSky==false){
			
			// Every 200 units in rain or snow, skyDuration grows by 200 while the blend is below
			// 0.7. The blend rises 0.1 only once skyDuration passes 500, which is the third step
			// from 0. In clear weather the blend falls 0.1 per step toward 0, and skyDuration
			// resets.
			if(distanceCeiling%200==0)
			{
				beforeCheckForDynamicSky=distanceCeiling+199;
				isCallForDynamicSky=true;
				if(isRain || isSnow)
				{
					if(skyBlendValue < 0.7f)
					{
						Instance.skyDuration += 200;
						if(Instance.skyDuration>500)
						{
							skyBlendValue += 0.1f;
							skyboxmaterial.SetFloat("_Blend",skyBlendValue);
						}
					}
				}
				else
				{
					if(skyBlendValue >0.0f)
					{
						Instance.skyDuration = 0;
						skyBlendValue -= 0.1f;
						skyboxmaterial.SetFloat("_Blend",skyBlendValue);	
					}
				}
			}
			
			
		}
		else if(beforeCheckForDynamicSky==distanceCeiling){
			isCallForDynamicSky=false;
		}

		#endregion


		#region Curve Trun Call

		if(isCallForCurveTurn==false){
			
			// At each multiple of 1000, CameraController's RainIsEnable is called once, with the
			// same once-only guard as the speed milestone.
			if(distanceCeiling%1000==0)
			{
				beforeCurveTurnEnable=distanceCeiling+999;
				isCallForCurveTurn=true;
				CameraController.Instance.RainIsEnable();
			}
			
			
		}
		else if(beforeCurveTurnEnable==distanceCeiling){
			isCallForCurveTurn=false;
		}
		
		#endregion
		
		GameplayUIManager.Instance.DistaceText.text = after.ToString();

		#region Acheivement Code Area

			// Distance achievements test after for exact equality. This works because distance
			// grows by less than 1 a frame, so after passes through every whole number. The stored
			// Achievements entry must still be 0, and UnlockAllAchievement must not be 1.
			if(cross5KM==true && after ==5000)
				{
				IDictionary achievementDict=(IDictionary)gameManager.playerDetailsDict["Achievements"];
				achievementValueCheck=int.Parse((string)achievementDict["Runner"]);
				if(achievementValueCheck==0)
				{
					int UnlockedAchievement=int.Parse((string)gameManager.playerDetailsDict["UnlockAllAchievement"]);
					
					if(UnlockedAchievement!=1)
					{
						GameplayUIManager.Instance.PlayAnimateForAchievementPanel();	
						GameplayUIManager.Instance.achievementText.text="Runner!! You've crossed 5 KM";
						cross5KM=false;
						achievementValueCheck=1;
						achievementDict["Runner"]=achievementValueCheck.ToString();
						Instance.multiplier++;
						GameplayUIManager.Instance.MultiplierText.text = Instance.multiplier.ToString()+"X";
						UpdateAchievementInDict();
						SocialAll.Instance.CallAchievement(1, "Runner");
						}
						}
				}
	


			if(cross15KM==true && after ==15000)
				{
				IDictionary achievementDict=(IDictionary)gameManager.playerDetailsDict["Achievements"];
				achievementValueCheck=int.Parse((string)achievementDict["Jogger"]);
				if(achievementValueCheck==0)
				{
					int UnlockedAchievement=int.Parse((string)gameManager.playerDetailsDict["UnlockAllAchievement"]);
					
					if(UnlockedAchievement!=1)
					{
						GameplayUIManager.Instance.PlayAnimateForAchievementPanel();	
						GameplayUIManager.Instance.achievementText.text="Jogger!! You've crossed 15 KM";
						cross15KM=false;
						achievementValueCheck=1;
						achievementDict["Jogger"]=achievementValueCheck.ToString();
						Instance.multiplier++;
						GameplayUIManager.Instance.MultiplierText.text = Instance.multiplier.ToString()+"X";
						UpdateAchievementInDict();
						SocialAll.Instance.CallAchievement(2, "Jogger");
					}
				}
				}


			if(cross25KM==true && after ==25000)
				{
				IDictionary achievementDict=(IDictionary)gameManager.playerDetailsDict["Achievements"];
				achievementValueCheck=int.Parse((string)achievementDict["StarGuru"]);
				if(achievementValueCheck==0)
				{
					int UnlockedAchievement=int.Parse((string)gameManager.playerDetailsDict["UnlockAllAchievement"]);
					
					if(UnlockedAchievement!=1)
					{
						GameplayUIManager.Instance.PlayAnimateForAchievementPanel();	
						GameplayUIManager.Instance.achievementText.text="Star guru!! You've crossed 25 KM";
						cross25KM=false;
						achievementValueCheck=1;
						achievementDict["StarGuru"]=achievementValueCheck.ToString();
						Instance.multiplier++;
						GameplayUIManager.Instance.MultiplierText.text = Instance.multiplier.ToString()+"X";
						UpdateAchievementInDict();
						SocialAll.Instance.CallAchievement(3, "Star guru");
					}
				}
				}


			if(cross50KM==true && after ==50000)
				{
				IDictionary achievementDict=(IDictionary)gameManager.playerDetailsDict["Achievements"];
				achievementValueCheck=int.Parse((string)achievementDict["Hurdler"]);
				if(achievementValueCheck==0)
				{
					int UnlockedAchievement=int.Parse((string)gameManager.playerDetailsDict["UnlockAllAchievement"]);
					
					if(UnlockedAchievement!=1)
					{
						GameplayUIManager.Instance.PlayAnimateForAchievementPanel();	
						GameplayUIManager.Instance.achievementText.text="Hurdler!! You've crossed 50 KM";
						cross50KM=false;
						achievementValueCheck=1;
						achievementDict["Hurdler"]=achievementValueCheck.ToString();
						Instance.multiplier++;
						GameplayUIManager.Instance.MultiplierText.text = "Multiplier: "+Instance.multiplier.ToString()+"X";
						UpdateAchievementInDict();
						SocialAll.Instance.CallAchievement(4, "Hurdler");
					}
				}
				}


			if(cross100KM==true && after ==100000)
				{
				IDictionary achievementDict=(IDictionary)gameManager.playerDetailsDict["Achievements"];
				achievementValueCheck=int.Parse((string)achievementDict["Marathoner"]);
				if(achievementValueCheck==0)
				{
					int UnlockedAchievement=int.Parse((string)gameManager.playerDetailsDict["UnlockAllAchievement"]);
					
					if(UnlockedAchievement!=1)
					{
						GameplayUIManager.Instance.PlayAnimateForAchievementPanel();	
						GameplayUIManager.Instance.achievementText.text="Marathoner!! You've crossed 100 KM";
						cross100KM=false;
						achievementValueCheck=1;
						achievementDict["Marathoner"]=achievementValueCheck.ToString();
						Instance.multiplier++;
						GameplayUIManager.Instance.MultiplierText.text = Instance.multiplier.ToString()+"X";
						UpdateAchievementInDict();
						SocialAll.Instance.CallAchievement(5, "Marathoner");
					}
				}
				}

		#endregion
	}
	/// <summary>
	/// MotionBlur on the child camera is enabled only for speedMove from 62 to below 90. blurAmount
	/// is 0.5 below 70, 0.6 from 70 to below 72, and 0.7 from 72 to below 90; outside that range
	/// nothing changes.
	/// </summary>
	public void playerSpeedIncreaseGradually()
	{
		if(((speedMove) >= 62) && ((speedMove) < 70))
		{
			CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled=true;
			blurAmount=0.5f;
		}
		if(((speedMove) >= 70) && ((speedMove) < 72))
		{
			CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled=true;
			blurAmount=0.6f;
			
		}
		if(((speedMove) >= 72) && ((speedMove) < 90))
		{
			CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled=true;
			blurAmount=0.7f;
		}
	}
	/// <summary>
	/// Serialises the whole profile with MiniJSON and stores it under playerDetailsKey. Every
	/// achievement award calls this at once.
	/// </summary>
	public void UpdateAchievementInDict()
	{
		string playerDetailsString = Json.Serialize(Singleton.Instance.playerDetailsDict);
		DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey,playerDetailsString);
	}
	private void GemsCount()
	{
		if(playerLife )
		{
			Gems = 50;
		}
		
		// The shown count comes from the profile's GemsCollected, read again every frame.
		Gems = int.Parse((string)gameManager.playerDetailsDict["GemsCollected"]);
		GameplayUIManager.Instance.gemsText.text = Gems.ToString();
		
	}
	
	/// <summary>
	/// Sets pause, which halts UpdateAllActions and the event raisers, and lowers music to 0.2.
	/// Resume restores 0.5 and unpauses AudioListener.
	/// </summary>
	public void Pause(bool isPause)
	{
		pause = isPause;
		if(SoundManeger.Instance!=null)
		{
			SoundManeger.Instance.GetComponent<AudioSource>().volume = 0.2f;
		}
		
	}
	
	public void Resume()
	{
		if(SoundManeger.Instance!=null)
		{
			SoundManeger.Instance.GetComponent<AudioSource>().volume = 0.5f;
		}
		pause = false;
		AudioListener.pause = false;
	}
	
	/// <summary>
	/// Clears distance and life only; score, coins and speed keep their values.
	/// </summary>
	public void Reset()
	{
		distance = 0;
		life = starterLife;
		pause = false;
		AudioListener.pause = false;
	}	
	
	/// <summary>
	/// Writes the profile first, with the tournament flag and any new high score. It then writes
	/// the checkpoint that Start restores when shouldRestoreGame is set, and finally reloads it
	/// through DatabaseManager.
	/// </summary>
	public void SaveGameDetails()
	{
		gameManager.shouldRestoreGame = false;
		if(TournamentPopUpUIManager.isTournamentStarted)
		{
			// Stored as a bool, unlike the string values elsewhere in this dictionary. A saved
			// checkpoint marks the tournament as started, so the pop-up then offers continue and
			// restart.
			gameManager.playerDetailsDict["TournamentStarted"] = true;
		}
		// Raises HighScore to this run's score only when the run beat it.
		int runScore = (int)System.Math.Ceiling (score);
		// Example: score 1234.2 gives runScore 1235.
		if(runScore > int.Parse((string)gameManager.playerDetailsDict["HighScore"]))
			gameManager.playerDetailsDict["HighScore"] = runScore.ToString();
		
		string playerDetailsString = Json.Serialize(gameManager.playerDetailsDict);
		DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey,playerDetailsString);
		
		gameManager.savedGameDetail["IsSavedData"] = "true";
		gameManager.savedGameDetail["Coins"] = coinCount.ToString();
		
		gameManager.savedGameDetail["CurrentLevel"] = Application.loadedLevelName;
		gameManager.savedGameDetail["DynamicObstaclePercentage"] = ObstacleManager.Instance.dynamicObstaclePercentage.ToString();
		// The run's speed: speedMove is 0 once the runner is dead (a lose screen save) and the
		// bike's speed while riding.
		gameManager.savedGameDetail["GameSpeed"] =onRunSpeed.ToString();
		gameManager.savedGameDetail["PlayerNumber"]="1";
		gameManager.savedGameDetail["Score"] =((int)System.Math.Ceiling (score)).ToString();
		gameManager.savedGameDetail["StaticObstaclePercentage"] = ObstacleManager.Instance.staticObstaclePercentage.ToString();
		gameManager.savedGameDetail["TournamentID"] = "1";
		
		string saveGameDetailsString = Json.Serialize(gameManager.savedGameDetail);
		DatabaseManager.Instance.SaveData(DatabaseManager.Instance.savedDetailsKey,saveGameDetailsString);
		
		DatabaseManager.Instance.LoadSavedGameDetail();
	}
	
	private void SelectedPleayer()
	{
	
		// playerNumber must already be set. PlayerSelection in Awake does this, and Awake runs
		// before OnEnable.
		playerCurrenctTexture[Instance.playerNumber] = playerTextures[Instance.playerNumber];
		
		
	}
	public void MultiplierCount()
	{
		// Refreshed every frame, so multiplier changes from achievements show up.
		GameplayUIManager.Instance.MultiplierText.text = Instance.multiplier.ToString()+"X";
		
	}
	

}
