/*
 * Runs the store screen. It reads the player's saved coins (shown to the player as caps), gems and
 * seven upgrade levels from the Singleton player dictionary, shows them in labels and sliders, and
 * spends or credits currency when buttons call its public methods. Each purchase changes the
 * cached counts and writes them back into the dictionary as strings. The whole dictionary is then
 * serialized with MiniJSON and saved through DatabaseManager, and the labels are reloaded from it.
 * Costs and per-level values come from the Singleton power-up table, keyed by power-up name and
 * "Level"+n. OnEnable must call GetCurrentLevels before UpdateValues, because UpdateValues reads
 * the level fields that GetCurrentLevels fills.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using MiniJSON;
using System.Collections;
using System.Collections.Generic;
public class StoreUIManager : MonoBehaviour
{
	public GameObject upgradeContent;
	public GameObject coinsContent;
	public GameObject buttonToggler;
	public GameObject mainMenuScreen;
	public GameObject healthButton;
	public GameObject ammoButton;
	public GameObject damageButton;
	public GameObject powershotDamageButton;
	public GameObject fireballButton;
	public GameObject bazookaButton;
	public GameObject ultraButton;
	public GameObject invisibilityButton;
	public GameObject reloadTimeButton;
	public GameObject coinDoublerButton;
	public GameObject magnetButton;
	/// <summary>
	/// Confirmation shown after PurchaseCoin adds caps; CoinsAddingOKButton hides it.
	/// </summary>
	public GameObject coinsAddingPopUp;
	/// <summary>
	/// One popup serves both the gem shortage and the caps shortage; notEnoughGemsText holds
	/// whichever message was set last.
	/// </summary>
	public GameObject coinsLowPopUp;
	public Text notEnoughGemsText;

	public Text healthValueText;
	public Text ammoValueText;
	public Text damageValueText;
	public Text powershotDamageValueText;
	public Text fireballValueText;
	public Text bazookaValueText;
	public Text ultraValueText;
	public Text invisibilityValueText;
	public Text reloadValueText;
	public Text coinsValueText;
	public Text magnetValueText;

	public Text healthText;
	public Text ammoBuyText;
	public Text damageBuyText;
	public Text powershotDamageBuyText;
	public Text fireballBuyText;
	public Text bazookaBuyText;
	public Text ultraBuyText;
	public Text invisibleBuyText;
	public Text gemsBuyText;
	public Text coinDoublerBuyText;
	public Text magnetBuyText;

	public Text playerCoinsText;
	public Text playerGemsText;

	public GameObject titleAnimate;
	public GameObject backButtonAnimate;

	/// <summary>
	/// Upgrade levels loaded by GetCurrentLevels from playerDetailsDict["Upgrades"]. The UI treats
	/// 5 as the top level. They are hidden in the Inspector because they are runtime state read
	/// from the save.
	/// </summary>
	[HideInInspector]
	public int ultraLevel;
	[HideInInspector]
	public int tequilaLevel;
	[HideInInspector]
	public int spriteLevel;
	[HideInInspector]
	public int shieldLevel;
	[HideInInspector]
	public int bonusScoreLevel;
	[HideInInspector]
	public int magnetLevel;
	[HideInInspector]
	public int gemsLevel;
	[HideInInspector]
	public int capsDoublerLevel;

	public GameObject titleGlowImage;

	/// <summary>
	/// Caps amounts added by PurchaseCoin: index 1 adds pouchOfCoins, 2 adds sackOfCoins, 3 adds
	/// bagOfCoins and 4 adds type1Coins.
	/// </summary>
	int pouchOfCoins=1000;
	int sackOfCoins=2500;
	int bagOfCoins=6000;
	int type1Coins=10000;
	int type2Coins=15000;

	/// <summary>
	/// Cached copies of the saved Coins and GemsCollected strings. Every change is written back
	/// into playerDetailsDict, and UpdateCoinsInUI and UpdateGemsInUI reload these caches from it,
	/// so the dictionary holds the value that counts.
	/// </summary>
	private int playerCurrentCoinCount;
	private int playerCurrentGemsCount;

	/// <summary>
	/// Shared scratch value. UpdateValues and BuyButtonPressed overwrite it with the entry count of
	/// the current power-up's table before each lookup, so it only holds the right count just after
	/// that assignment.
	/// </summary>
	int maximumLevels=5;

	public GameObject upgradeTabImage;
	public GameObject coinsTabImage;

	public Slider healthSlider;
	public enum PowerUpType
	{
		Ammo,
		FireBall,
		Bazooka,
		Magnet,
		Invisible,
		Health,
		PowerShot,
		Pistol
	}

	public class PowerupDetail
	{
		public int damageValue;
		public int cost;
		public int clipCapacity;
		public int duration;
		public int numberOfShotsReq;
	}

	/// <summary>
	/// Slider positions by level: level n maps to n*20. For example, level 3 sets a slider value of
	/// 60 and level 5 sets 100.
	/// </summary>
	int sliderValueOfFiveOfOne=20;
	int sliderValueOfFiveOfTwo=40;
	int sliderValueOfFiveOfThree=60;
	int sliderValueOfFiveOfFour=80;
	int sliderValueOfFiveOfFive=100;

	public Slider ammoSlider;
	public Slider damageSlider;
	public Slider powershotDamageSlider;
	public Slider fireballSlider;
	public Slider bazookaSlider;
	public Slider ultraSlider;
	public Slider invisiblitySlider;
	public Slider magnetSlider;
	public Slider reloadTimeSlider;
	public Slider coinDoublerSlider;

	/// <summary>
	/// Level 0 maps to slider value 0; only the Damage slider and the seven power-up sliders have a
	/// branch for it.
	/// </summary>
	int sliderValueOfFiveOfZero=0;

	public GameObject coinPairThree;
	public GameObject coinPairTwo;
	
	/// <summary>
	/// Set by a field initializer when Unity constructs this component. Most of the class reads the
	/// player and power-up dictionaries through this reference.
	/// </summary>
	Singleton gameManager = Singleton.GetInstance();

	int upgradedAllPowerUpsValue;
	/// <summary>
	/// Stays true until this instance has shown the all-upgrades achievement;
	/// AchievedAllPowerUpsToMaxCheck then clears it so the check stops firing for this instance.
	/// </summary>
	public bool upgradedAllPowerUps=true;
	public static StoreUIManager Instance;
	void Awake()
	{
		// The most recent StoreUIManager to wake becomes the static access point.
		Instance = this;
	}
	
	public GameObject storeContent;
	public GameObject purchaseContent;

	/// <summary>
	/// Shown by PlayAnimateForStoreAchievementPanel and hidden again by the
	/// CloseStoreAchievementPanel coroutine.
	/// </summary>
	public GameObject storeAchievementPanel;

	/// <summary>
	/// Tab switches and closing reset these lists to vertical normalized position 1, which is the
	/// top of a vertical ScrollRect.
	/// </summary>
	public ScrollRect upgradesScrollRect;
	public ScrollRect purchaseScrollRect;

	public void OnEnable()
	{
		// In the main menu the store takes the menu screen's place. In any other scene the store
		// was opened from gameplay, so the saved totals are refreshed and the lose screen is
		// hidden.
		if(Application.loadedLevelName=="MainMenu")
		{
			mainMenuScreen.SetActive(false);
		}
		else
		{
			// Clearing this flag first means a later OnEnable takes the else branch and does not
			// add the run's coins a second time.
			if(Singleton.Instance.gameplayScreenToLoseScreen)
			{
				Singleton.Instance.gameplayScreenToLoseScreen=false;
				// Coins and GemsCollected are stored as strings, so each read casts to string and
				// parses it. A non-numeric value makes int.Parse throw FormatException.
				playerCurrentCoinCount=int.Parse((string)Singleton.Instance.playerDetailsDict["Coins"]);

				// This label, saved coins plus GameplayUIManager's run counter, is replaced
				// further down by UpdateCoinsInUI, which shows the saved total.
				int playerCoins=playerCurrentCoinCount+GameplayUIManager.Instance.coins;

				playerCoinsText.text=(playerCoins).ToString();

				playerCurrentGemsCount=int.Parse((string)gameManager.playerDetailsDict["GemsCollected"]);
				playerGemsText.text=(playerCurrentGemsCount).ToString();

				// The amount banked is PlayerManager's coinCount. For example, 1200 saved plus 300
				// collected stores "1500", and then the whole player dictionary is serialized and
				// saved.
				playerCurrentCoinCount+=PlayerManager.Instance.coinCount;
				gameManager.playerDetailsDict["Coins"]=(playerCurrentCoinCount).ToString();
				string playerDictData=Json.Serialize(gameManager.playerDetailsDict);
				DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey,playerDictData);
			}
			else
			{
				playerCurrentCoinCount=int.Parse((string)Singleton.Instance.playerDetailsDict["Coins"]);
				playerCurrentGemsCount=int.Parse((string)gameManager.playerDetailsDict["GemsCollected"]);
			}
			Singleton.Instance.gameplayScreenToLoseScreen = false;
			GameplayUIManager.Instance.playerLoseScreen.SetActive(false);
		}

		// Order matters. GetCurrentLevels fills the level fields and sliders, UpdateValues turns
		// those levels into costs and values, and the two UI calls reload the caches from the
		// dictionary.
		GetCurrentLevels ();
		UpdateValues();
		UpdateCoinsInUI ();
		UpdateGemsInUI ();


		coinsLowPopUp.SetActive (false);

		// coinsSection 1 asks for the caps tab, with both lists scrolled to the top.
		if (MainMenuUIManager.Instance.coinsSection == 1)
		{
			coinsContent.SetActive (true);
			upgradeContent.SetActive (false);
			upgradesScrollRect.verticalNormalizedPosition = 1;
			purchaseScrollRect.verticalNormalizedPosition = 1;
		}

		// In the game scene, linkToStore 1 places the purchase content at a fixed local position.
		// In every other scene the upgrades tab is switched on; because this runs after the
		// coinsSection check, the upgrades tab is the one left showing.
		if(Application.loadedLevelName=="Boozeguru_Game")
		{
			if(GameplayUIManager.Instance.linkToStore==1)
			{
				purchaseContent.transform.localPosition=new Vector3(0,1320,0);
			}
		}
		else
		{
			upgradeContent.SetActive (true);
			upgradesBtnTglr.OnClickOnthis();
			coinsContent.SetActive (false);
			purchaseScrollRect.verticalNormalizedPosition = 1;
		}
	}

	void Start()
	{
		
	}

	/// <summary>
	/// Each tab switch scrolls the list being hidden back to its top, so the list reopens there.
	/// </summary>
	public void CoinsTabPressed()
	{
		upgradeContent.SetActive (false);
		upgradesScrollRect.verticalNormalizedPosition = 1;
		coinsContent.SetActive (true);
	}

	public void UpdatesTabPressed()
	{
		upgradeContent.SetActive (true);
		coinsContent.SetActive (false);
		purchaseScrollRect.verticalNormalizedPosition = 1;

		// Switching to upgrades also dismisses any shortage popup left over from the caps tab.
		coinsLowPopUp.SetActive (false);
	}

	/// <summary>
	/// Starts the coroutine by its name string, so renaming DoAnimateForCoinsTabThree breaks this
	/// call without a compile error. The animation starts half a second later.
	/// </summary>
	public void CoinsNextButtonPressed()
	{
		StartCoroutine ("DoAnimateForCoinsTabThree");
	}

	/// <summary>
	/// Enables the Animator before calling Play, because a disabled Animator does not advance the
	/// state it was told to play.
	/// </summary>
	IEnumerator DoAnimateForCoinsTabThree()
	{
		yield return new WaitForSeconds(0.5f);
		coinPairThree.transform.GetComponent<Animator>().enabled=true;
		coinPairThree.transform.GetComponent<Animator>().Play("Anim_Store_Coins_Three");
	}

	/// <summary>
	/// Same pattern as the "three" animation, with a 0.41 second wait.
	/// </summary>
	IEnumerator DoAnimateForCoinsTabTwo()
	{
		yield return new WaitForSeconds(0.41f);
		coinPairTwo.transform.GetComponent<Animator>().enabled=true;
		coinPairTwo.transform.GetComponent<Animator>().Play("Anim_Store_Coins_Two");
	}

	public void CoinsPreviousButtonPressed()
	{
		StartCoroutine ("DoAnimateForCoinsTabTwo");
	}

	/// <summary>
	/// Closes the store from gameplay and clears linkToStore, so PurchasePopUpClose no longer runs
	/// the revive check for later purchases.
	/// </summary>
	public void ContinueGame()
	{
		GameplayUIManager.Instance.storeScreen.SetActive(false);
		GameplayUIManager.Instance.linkToStore=0;
	}

	/// <summary>
	/// IDs 1 to 4 are caps packs paid in gems, and IDs 5 to 9 are gem packs bought through
	/// OpenIABTest. Any other ID does nothing.
	/// </summary>
	public void PurchaseBuyButtonPressed(int btnID)
	{
		switch (btnID)
		{
		case 1:
			PurchaseSucceeded("MugOfCaps");
			break;
		case 2:
			PurchaseSucceeded("CaseOfCaps");
			break;
		case 3:
			PurchaseSucceeded("DuffleOfCaps");
			break;
		case 4:
			PurchaseSucceeded("BarrelOfCaps");
			break;
		case 5:
			PurchaseSucceeded("Gem1");
			break;
		case 6:
			PurchaseSucceeded("Gem2");
			break;
		case 7:
			PurchaseSucceeded("Gem3");
			break;
		case 8:
			PurchaseSucceeded("Gem4");
			break;
		case 9:
			PurchaseSucceeded("Gem5");
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Hands the restore request to OpenIABTest; nothing here waits for or handles its result.
	/// </summary>
	public void Restore()
	{
		OpenIABTest.Instance.OnRestoreButtonClicked();
	}

	/// <summary>
	/// Requests the remove-ads product through OpenIABTest's consumable purchase call; no result is
	/// handled in this method.
	/// </summary>
	public void RemoveAds()
	{
		Debug.LogError("Remove Ads......>>>>>");
		OpenIABTest.Instance.PurchaseConsum("com.beltavex.boozeguru.removeads");
	}

	/// <summary>
	/// Carries out the purchase itself. Caps packs are paid in gems here: CaseOfCaps with 25 gems
	/// leaves 5 gems and adds 10000 caps. Both new counts are written into the dictionary before
	/// UpdateInDict saves it and reloads both labels. Gem packs only start a store purchase;
	/// AfterPurchaseSuccessed is the method that credits gems by pack size.
	/// </summary>
	public void PurchaseSucceeded(string purchaseId)
	{
		Debug.LogError("on purchase succed.....>>>>");
		switch (purchaseId)
		{
		case "MugOfCaps":
			// Packs cost 5, 20, 40 and 80 gems and add 5000, 10000, 50000 and 100000 caps. The
			// check uses >=, so spending down to exactly 0 gems is allowed.
			if(playerCurrentGemsCount>=5)
			{
				playerCurrentGemsCount-=5;
				gameManager.playerDetailsDict["GemsCollected"]=(playerCurrentGemsCount).ToString();
				// The success popup opens before the save. Closing it runs PurchasePopUpClose,
				// which can continue into the revive prompt in gameplay.
				purchaseSuccessPopUp.SetActive(true);
				playerCurrentCoinCount+=5000;
				gameManager.playerDetailsDict["Coins"]=(playerCurrentCoinCount).ToString();
				UpdateInDict();
				GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent", "Purchase", "MugOfCaps", 1);

			}
			else
			{
				// With too few gems nothing changes; only the shared popup text and visibility are
				// set.
				notEnoughGemsText.text="YOU DON'T HAVE ENOUGH GEMS";
				coinsLowPopUp.SetActive(true);
			}
			break;	
		case "CaseOfCaps":
			if(playerCurrentGemsCount>=20)
			{
				playerCurrentGemsCount-=20;
				gameManager.playerDetailsDict["GemsCollected"]=(playerCurrentGemsCount).ToString();
				purchaseSuccessPopUp.SetActive(true);
				playerCurrentCoinCount+=10000;
				gameManager.playerDetailsDict["Coins"]=(playerCurrentCoinCount).ToString();
				UpdateInDict();
				GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent", "Purchase", "CaseOfCaps", 1);
			}
			else
			{
				notEnoughGemsText.text="YOU DON'T HAVE ENOUGH GEMS";
				coinsLowPopUp.SetActive(true);
			}
			break;	
		case "DuffleOfCaps":
			if(playerCurrentGemsCount>=40)
			{
				playerCurrentGemsCount-=40;
				gameManager.playerDetailsDict["GemsCollected"]=(playerCurrentGemsCount).ToString();
				purchaseSuccessPopUp.SetActive(true);
				playerCurrentCoinCount+=50000;
				gameManager.playerDetailsDict["Coins"]=(playerCurrentCoinCount).ToString();
				UpdateInDict();
				GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent", "Purchase", "DuffleOfCaps", 1);
			}
			else
			{
				notEnoughGemsText.text="YOU DON'T HAVE ENOUGH GEMS";
				coinsLowPopUp.SetActive(true);
			}
			break;
		case "BarrelOfCaps":
			if(playerCurrentGemsCount>=80)
			{
				playerCurrentGemsCount-=80;
				gameManager.playerDetailsDict["GemsCollected"]=(playerCurrentGemsCount).ToString();
				purchaseSuccessPopUp.SetActive(true);
				playerCurrentCoinCount+=100000;
				gameManager.playerDetailsDict["Coins"]=(playerCurrentCoinCount).ToString();
				UpdateInDict();
				GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent", "Purchase", "BarrelOfCaps", 1);
			}
			else
			{
				notEnoughGemsText.text="YOU DON'T HAVE ENOUGH GEMS";
				coinsLowPopUp.SetActive(true);
			}
			break;
		case "Gem1":
			// Gem packs pass a store product ID to OpenIABTest; no gems are added in this method.
			OpenIABTest.Instance.PurchaseConsum("com.beltavex.boozeguru.10gems");
			break;
		case "Gem2":
			OpenIABTest.Instance.PurchaseConsum("com.beltavex.boozeguru.30gems");
			break;
		case "Gem3":
			OpenIABTest.Instance.PurchaseConsum("com.beltavex.boozeguru.100gems");
			break;
		case "Gem4":
			OpenIABTest.Instance.PurchaseConsum("com.beltavex.boozeguru.250gems");
			break;
		case "Gem5":
			OpenIABTest.Instance.PurchaseConsum("com.beltavex.boozeguru.500gems");
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Adds 1000 gems without any payment and saves them like a normal purchase.
	/// </summary>
	public void TestPurchase()
	{
		playerCurrentGemsCount+=1000;
		gameManager.playerDetailsDict["GemsCollected"]=(playerCurrentGemsCount).ToString();
		UpdateInDict();
	}

	/// <summary>
	/// Credits gems by pack size. Only 10, 30, 100, 250 and 500 are recognised, and any other count
	/// changes nothing. For example, 30 with 12 gems held stores "42", saves, refreshes both labels
	/// and logs an analytics event.
	/// </summary>
	public void AfterPurchaseSuccessed(int gemsCount)
	{
		switch (gemsCount)
		{
		case 10:
			playerCurrentGemsCount+=10;
			gameManager.playerDetailsDict["GemsCollected"]=(playerCurrentGemsCount).ToString();
			UpdateInDict();
			GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent", "Purchase", "10GemsPack", 1);
			break;
		case 30:
			playerCurrentGemsCount+=30;
			gameManager.playerDetailsDict["GemsCollected"]=(playerCurrentGemsCount).ToString();
			UpdateInDict();
			GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent", "Purchase", "30GemsPack", 1);
			break;
		case 100:
			playerCurrentGemsCount+=100;
			gameManager.playerDetailsDict["GemsCollected"]=(playerCurrentGemsCount).ToString();
			UpdateInDict();
			GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent", "Purchase", "100GemsPack", 1);
			break;
		case 250:
			playerCurrentGemsCount+=250;
			gameManager.playerDetailsDict["GemsCollected"]=(playerCurrentGemsCount).ToString();
			UpdateInDict();
			GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent", "Purchase", "250GemsPack", 1);
			break;
		case 500:
			playerCurrentGemsCount+=500;
			gameManager.playerDetailsDict["GemsCollected"]=(playerCurrentGemsCount).ToString();
			UpdateInDict();
			GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent", "Purchase", "500GemsPack", 1);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Reads each level string from playerDetailsDict["Upgrades"]. A missing key casts to a null
	/// string, and int.Parse(null) throws ArgumentNullException, so all seven keys must exist. Each
	/// slider is then moved to match its level.
	/// </summary>
	public void GetCurrentLevels()
	{
		IDictionary upgradesDetails = (IDictionary)gameManager.playerDetailsDict["Upgrades"];

		shieldLevel = int.Parse ((string)upgradesDetails ["Shield"]);
		spriteLevel = int.Parse ((string)upgradesDetails ["Sprite"]);
		magnetLevel = int.Parse ((string)upgradesDetails ["Magnet"]);
		bonusScoreLevel = int.Parse ((string)upgradesDetails ["BonusScore"]);
		tequilaLevel = int.Parse ((string)upgradesDetails ["Tequila"]);
		capsDoublerLevel = int.Parse ((string)upgradesDetails ["CapsDoubler"]);
		ultraLevel = int.Parse ((string)upgradesDetails ["Ultra"]);

		UpdatePowershotSlider(bonusScoreLevel);
		UpdateFireballSlider(spriteLevel);
		UpdateBazookaSlider(tequilaLevel);
		UpdateInvisiblitySlider(shieldLevel);
		UpdateMagnetSlider(magnetLevel);
		UpdateCoinDoublerSlider(capsDoublerLevel);
		UpdateUltraSlider(ultraLevel);
	}

	/// <summary>
	/// Handles each of the seven power-ups the same way. It sets maximumLevels to that power-up's
	/// table size, shows the next level's cost unless the level is 5, and applies the MAX look at
	/// 5. It then shows the current level's value and copies it into the matching Singleton field.
	/// </summary>
	public void UpdateValues()
	{
		IDictionary powerupsDetails = gameManager.powerupDetailsDict;


		IDictionary powerBonusScore = (IDictionary)powerupsDetails["BonusScore"];
		maximumLevels=powerBonusScore.Count;
		// Level 5 is a fixed cap for the button and the MAX label, whatever the table size. For
		// example, level 2 shows the Level3 cost on the buy text.
		if(bonusScoreLevel!=5)
		{
			powershotDamageBuyText.text=GetCostForPowerup("BonusScore",bonusScoreLevel+1,maximumLevels).ToString();
		}
		if(bonusScoreLevel==5)
		{
			// MAX look: the value text takes a fixed color, the buy button becomes
			// non-interactable and its text reads MAX.
			powershotDamageValueText.color=new Color(214f/255,1f/255f,0f/255f,255f/255);
			powershotDamageButton.GetComponent<Button>().interactable=false;
			powershotDamageBuyText.text="MAX";
		}
		// Both branches take the label and the Singleton value from the current level. Multiplier
		// values get an " X" suffix, so a multiplier of 3 shows "3 X".
		if(maximumLevels!=bonusScoreLevel)
		{
			powershotDamageValueText.text=GetLevelValueForPowerup("BonusScore",bonusScoreLevel,"Multiplier",maximumLevels).ToString()+" X";
			gameManager.bonusScoreValue=GetLevelValueForPowerup("BonusScore",bonusScoreLevel,"Multiplier",maximumLevels);
		}
		else
		{	
			powershotDamageValueText.text=GetLevelValueForPowerup("BonusScore",bonusScoreLevel,"Multiplier",maximumLevels).ToString()+" X";
			gameManager.bonusScoreValue=GetLevelValueForPowerup("BonusScore",bonusScoreLevel,"Multiplier",maximumLevels);
		}

		// Sprite, Ultra, Tequila, Shield, Magnet and CapsDoubler read the "Duration" key instead
		// of "Multiplier".
		IDictionary powerSprite = (IDictionary)powerupsDetails["Sprite"];
		maximumLevels=powerSprite.Count;
		if(spriteLevel!=5)
		{
			fireballBuyText.text=GetCostForPowerup("Sprite",spriteLevel+1,maximumLevels).ToString();
		}
		if(spriteLevel==5)
		{
			fireballValueText.color=new Color(214f/255,1f/255f,0f/255f,255f/255);
			fireballButton.GetComponent<Button>().interactable=false;
			fireballBuyText.text="MAX";
		}
		if(maximumLevels!=spriteLevel)
		{
			fireballValueText.text=GetLevelValueForPowerup("Sprite",spriteLevel,"Duration",maximumLevels).ToString();
			gameManager.spritesDurationValue=GetLevelValueForPowerup("Sprite",spriteLevel,"Duration",maximumLevels);
		}
		else
		{
			fireballValueText.text=GetLevelValueForPowerup("Sprite",spriteLevel,"Duration",maximumLevels).ToString();
			gameManager.spritesDurationValue=GetLevelValueForPowerup("Sprite",spriteLevel,"Duration",maximumLevels);
		}

		IDictionary powerUltra = (IDictionary)powerupsDetails["Ultra"];
		maximumLevels=powerUltra.Count;
		if(ultraLevel!=5)
		{
			ultraBuyText.text=GetCostForPowerup("Ultra",ultraLevel+1,maximumLevels).ToString();
		}
		if(ultraLevel==5)
		{
			ultraValueText.color=new Color(214f/255,1f/255f,0f/255f,255f/255);
			ultraButton.GetComponent<Button>().interactable=false;
			ultraBuyText.text="MAX";
		}
		if(maximumLevels!=ultraLevel)
		{
			ultraValueText.text=GetLevelValueForPowerup("Ultra",ultraLevel,"Duration",maximumLevels).ToString();
			gameManager.ultraDurationValue=GetLevelValueForPowerup("Ultra",ultraLevel,"Duration",maximumLevels);
		}
		else
		{
			ultraValueText.text=GetLevelValueForPowerup("Ultra",ultraLevel,"Duration",maximumLevels).ToString();
			gameManager.ultraDurationValue=GetLevelValueForPowerup("Ultra",ultraLevel,"Duration",maximumLevels);
		}

		IDictionary powerTequila = (IDictionary)powerupsDetails["Tequila"];
		maximumLevels=powerTequila.Count;
		if(tequilaLevel!=5)
		{
			bazookaBuyText.text=GetCostForPowerup("Tequila",tequilaLevel+1,maximumLevels).ToString();
		}
		if(tequilaLevel==5)
		{
			bazookaValueText.color=new Color(214f/255,1f/255f,0f/255f,255f/255);
			bazookaButton.GetComponent<Button>().interactable=false;
			bazookaBuyText.text="MAX";
		}
		if(maximumLevels!=tequilaLevel)
		{
			bazookaValueText.text=GetLevelValueForPowerup("Tequila",tequilaLevel,"Duration",maximumLevels).ToString();
			gameManager.tequilaDurationValue=GetLevelValueForPowerup("Tequila",tequilaLevel,"Duration",maximumLevels);
		}
		else
		{
			bazookaValueText.text=GetLevelValueForPowerup("Tequila",tequilaLevel,"Duration",maximumLevels).ToString();
			gameManager.tequilaDurationValue=GetLevelValueForPowerup("Tequila",tequilaLevel,"Duration",maximumLevels);
		}

		IDictionary powerShield = (IDictionary)powerupsDetails["Shield"];
		maximumLevels=powerShield.Count;
		if(shieldLevel!=5)
		{
			invisibleBuyText.text=GetCostForPowerup("Shield",shieldLevel+1,maximumLevels).ToString();
		}
		if(shieldLevel==5)
		{
			invisibilityValueText.color=new Color(214f/255,1f/255f,0f/255f,255f/255);
			invisibilityButton.GetComponent<Button>().interactable=false;
			invisibleBuyText.text="MAX";
		}
		
		gameManager.shieldDurationValue=GetLevelValueForPowerup("Shield",shieldLevel,"Duration",maximumLevels);
		if(maximumLevels!=shieldLevel)
		{
			invisibilityValueText.text=GetLevelValueForPowerup("Shield",shieldLevel,"Duration",maximumLevels).ToString();
			gameManager.shieldDurationValue=GetLevelValueForPowerup("Shield",shieldLevel,"Duration",maximumLevels);
		}
		else
		{
			invisibilityValueText.text=GetLevelValueForPowerup("Shield",shieldLevel,"Duration",maximumLevels).ToString();
			gameManager.shieldDurationValue=GetLevelValueForPowerup("Shield",shieldLevel,"Duration",maximumLevels);
		}

		IDictionary powerMagnet = (IDictionary)powerupsDetails["Magnet"];
		maximumLevels=powerMagnet.Count;
		if(magnetLevel!=5)
		{
		magnetBuyText.text=GetCostForPowerup("Magnet",magnetLevel+1,maximumLevels).ToString();
		}
		if(magnetLevel==5)
		{
			magnetValueText.color=new Color(214f/255,1f/255f,0f/255f,255f/255);
			magnetButton.GetComponent<Button>().interactable=false;
			magnetBuyText.text="MAX";
		}
		if(maximumLevels!=magnetLevel)
		{
			magnetValueText.text=GetLevelValueForPowerup("Magnet",magnetLevel,"Duration",maximumLevels).ToString();
			gameManager.magnetDurationValue=GetLevelValueForPowerup("Magnet",magnetLevel,"Duration",maximumLevels);
		}
		else
		{
			magnetValueText.text=GetLevelValueForPowerup("Magnet",magnetLevel,"Duration",maximumLevels).ToString();
			gameManager.magnetDurationValue=GetLevelValueForPowerup("Magnet",magnetLevel,"Duration",maximumLevels);
		}

		// CapsDoubler's value is shown in coinsValueText, and coinDoublerButton is its buy button.
		IDictionary powerCapsDoubler = (IDictionary)powerupsDetails["CapsDoubler"];
		maximumLevels=powerCapsDoubler.Count;
		if(capsDoublerLevel!=5)
		{
			coinDoublerBuyText.text=GetCostForPowerup("CapsDoubler",capsDoublerLevel+1,maximumLevels).ToString();
		}
		if(capsDoublerLevel==5)
		{
			coinsValueText.color=new Color(214f/255,1f/255f,0f/255f,255f/255);
			coinDoublerButton.GetComponent<Button>().interactable=false;
			coinDoublerBuyText.text="MAX";
		}
		if(maximumLevels!=capsDoublerLevel)
		{
			coinsValueText.text=GetLevelValueForPowerup("CapsDoubler",capsDoublerLevel,"Duration",maximumLevels).ToString();
			gameManager.capsDoublerDurationValue=GetLevelValueForPowerup("CapsDoubler",capsDoublerLevel,"Duration",maximumLevels);
		}
		else
		{
			coinsValueText.text=GetLevelValueForPowerup("CapsDoubler",capsDoublerLevel,"Duration",maximumLevels).ToString();
			gameManager.capsDoublerDurationValue=GetLevelValueForPowerup("CapsDoubler",capsDoublerLevel,"Duration",maximumLevels);
		}
	}

	/// <summary>
	/// Reloads the cache from the saved string. Any coin change not yet written to the dictionary
	/// is lost at this point.
	/// </summary>
	public void UpdateCoinsInUI()
	{
		playerCurrentCoinCount=int.Parse((string)gameManager.playerDetailsDict["Coins"]);
		print ("playerCurrentCoinCount "+playerCurrentCoinCount);
		playerCoinsText.text=(playerCurrentCoinCount).ToString();
	}

	/// <summary>
	/// Same reload for gems, from GemsCollected.
	/// </summary>
	public void UpdateGemsInUI()
	{
		playerCurrentGemsCount=int.Parse((string)gameManager.playerDetailsDict["GemsCollected"]);
		playerGemsText.text=(playerCurrentGemsCount).ToString();
	}

	/// <summary>
	/// Returns 0 when the requested level is above maxLevelNum, so asking for the level after the
	/// last one gives 0 instead of a lookup. Otherwise it parses
	/// powerupDetailsDict[name]["Level"+n]["Cost"]; for example, ("Magnet", 3, 5) reads Magnet's
	/// Level3 Cost.
	/// </summary>
	public int GetCostForPowerup(string powerupName,int levelNumber,int maxLevelNum)
	{

		if (maxLevelNum < levelNumber) {
			return 0;
		}
		IDictionary powerupsDetails = (IDictionary)gameManager.powerupDetailsDict;
		IDictionary powerData = (IDictionary)powerupsDetails[powerupName];
		IDictionary levelData = (IDictionary)powerData["Level"+levelNumber];
		string value = (string)levelData["Cost"];
		return int.Parse(value);
	}

	/// <summary>
	/// Same lookup for any key of a level entry. Callers pass the current level, so level 0 reads
	/// "Level0". That entry must exist: otherwise the cast gives null and indexing it throws
	/// NullReferenceException.
	/// </summary>
	public int GetLevelValueForPowerup(string powerupName,int levelNumber,string keyString,int maxLevelNum)
	{
		if (maxLevelNum < levelNumber) {
			return 0;
		}
		IDictionary powerData = (IDictionary)gameManager.powerupDetailsDict[powerupName];
		IDictionary levelData = (IDictionary)powerData["Level"+levelNumber];
		return int.Parse((string)levelData[keyString]);
	}

	/// <summary>
	/// Same lookup as GetLevelValueForPowerup, with the key passed in as duration.
	/// </summary>
	public int GetDurationForPowerup(string powerupName,int levelNumber,string duration,int maxLevelNum)
	{
		if (maxLevelNum < levelNumber) {
			return 0;
		}
		IDictionary powerData = (IDictionary)gameManager.powerupDetailsDict[powerupName];
		IDictionary levelData = (IDictionary)powerData["Level"+levelNumber];
		return int.Parse((string)levelData[duration]);
	}

	/// <summary>
	/// Hides the shared shortage popup without changing any counts.
	/// </summary>
	public void CoinLowPopUpClose()
	{
		coinsLowPopUp.SetActive (false);
	}

	/// <summary>
	/// Button IDs: 3 is Ultra, 4 BonusScore, 5 Sprite, 6 Tequila, 7 Shield, 8 Magnet and 10
	/// CapsDoubler. Other IDs change nothing. upgradesDetails is the same object held inside
	/// playerDetailsDict, so a level set in it is part of what UpdateCoinsInDict serializes and
	/// saves.
	/// </summary>
	public void BuyButtonPressed(int btnID)
	{
		IDictionary upgradesDetails = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
		switch (btnID)
		{
		case 3:
			{
				int valueCost;
				IDictionary powerUltra = (IDictionary)gameManager.powerupDetailsDict["Ultra"];
				maximumLevels= powerUltra.Count;
				// Example: 3000 caps at Ultra level 2, with a Level3 cost of 1200, leaves 1800
				// caps and level 3. The slider moves to 60, the Level3 duration is shown and the
				// Level4 cost goes on the button.
				valueCost=GetCostForPowerup("Ultra",ultraLevel+1,maximumLevels);
				if(playerCurrentCoinCount>=valueCost)
				{
					// Spending, levelling up and UpdateCoinsInDict run together, so the new caps
					// total and the new level go into the same save.
					if(ultraLevel<=6)
					{
						playerCurrentCoinCount-=valueCost;
						ultraLevel++;
						upgradesDetails["Ultra"]=(ultraLevel).ToString();
						UpdateCoinsInDict();
					}
					// Reaching 5 locks the button and checks whether all seven upgrades are now at
					// the top level.
					if(ultraLevel==5)
					{
						UpdateCoinsInDict();
						ultraValueText.color=new Color(214f/255,1f/255f,0f/255f,255f/255);
						ultraButton.GetComponent<Button>().interactable=false;
						ultraBuyText.text="MAX";
						AchievedAllPowerUpsToMaxCheck();
					}	
					UpdateUltraSlider(ultraLevel);
					if(maximumLevels!=ultraLevel)
					{
						ultraValueText.text=GetLevelValueForPowerup("Ultra",ultraLevel,"Duration",maximumLevels).ToString();
						gameManager.ultraDurationValue=GetLevelValueForPowerup("Ultra",ultraLevel,"Duration",maximumLevels);
					}
					else
					{
						ultraValueText.text=GetLevelValueForPowerup("Ultra",ultraLevel,"Duration",maximumLevels).ToString();
						gameManager.ultraDurationValue=GetLevelValueForPowerup("Ultra",ultraLevel,"Duration",maximumLevels);
					}
					if(ultraLevel!=5)
					{	
						ultraBuyText.text=GetCostForPowerup("Ultra",ultraLevel+1,maximumLevels).ToString();
					}
					// The analytics event records the level held before this purchase (level - 1).
					GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent", "UltraBikeMode", "Levels", ultraLevel-1);
				}
				else
				{
					// With too few caps nothing is spent; only the shared popup and its caps
					// message are shown.
					coinsLowPopUp.SetActive(true);
					notEnoughGemsText.text="YOU DON'T HAVE ENOUGH CAPS";
				}
				break;
				
			}
		case 4:
			{
				int valueCost;
				IDictionary powerBonusScore = (IDictionary)gameManager.powerupDetailsDict["BonusScore"];
				maximumLevels= powerBonusScore.Count;
				valueCost=GetCostForPowerup("BonusScore",bonusScoreLevel+1,maximumLevels);
				if(playerCurrentCoinCount>=valueCost)
				{
					if(bonusScoreLevel<=6)
					{
						playerCurrentCoinCount-=valueCost;
						bonusScoreLevel++;
						upgradesDetails["BonusScore"]=(bonusScoreLevel).ToString();
						UpdateCoinsInDict();
					}
					if(bonusScoreLevel==5)
					{
						UpdateCoinsInDict();
						powershotDamageValueText.color=new Color(214f/255,1f/255f,0f/255f,255f/255);
						powershotDamageButton.GetComponent<Button>().interactable=false;
						powershotDamageBuyText.text="MAX";
						AchievedAllPowerUpsToMaxCheck();
					}
					UpdatePowershotSlider(bonusScoreLevel);
					if(maximumLevels!=bonusScoreLevel)
					{
						powershotDamageValueText.text=GetLevelValueForPowerup("BonusScore",bonusScoreLevel,"Multiplier",maximumLevels).ToString()+" X";
						gameManager.bonusScoreValue=GetLevelValueForPowerup("BonusScore",bonusScoreLevel,"Multiplier",maximumLevels);
					}
					else
					{	
						powershotDamageValueText.text=GetLevelValueForPowerup("BonusScore",bonusScoreLevel,"Multiplier",maximumLevels).ToString()+" X";
						gameManager.bonusScoreValue=GetLevelValueForPowerup("BonusScore",bonusScoreLevel,"Multiplier",maximumLevels);
					}
					if(bonusScoreLevel!=5)
					{	
						powershotDamageBuyText.text=GetCostForPowerup("BonusScore",bonusScoreLevel+1,maximumLevels).ToString();
					}
					GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent", "BonusScore", "Levels", bonusScoreLevel-1);
				}
				else
				{
					coinsLowPopUp.SetActive(true);
					notEnoughGemsText.text="YOU DON'T HAVE ENOUGH CAPS";
				}
				break;
			}

		case 5:
			{	
				int valueCost;
				// Sprite and Tequila follow the same pattern as Ultra but log no analytics event.
				IDictionary powerSprite = (IDictionary)gameManager.powerupDetailsDict["Sprite"];
				maximumLevels= powerSprite.Count;
				valueCost=GetCostForPowerup("Sprite",spriteLevel+1,maximumLevels);
				if(playerCurrentCoinCount>=valueCost)
				{
					if(spriteLevel<=6)
					{
						playerCurrentCoinCount-=valueCost;
						spriteLevel++;
						upgradesDetails["Sprite"]=(spriteLevel).ToString();
						UpdateCoinsInDict();
					}
					if(spriteLevel==5)
					{
						UpdateCoinsInDict();
						fireballValueText.color=new Color(214f/255,1f/255f,0f/255f,255f/255);
						fireballButton.GetComponent<Button>().interactable=false;
						fireballBuyText.text="MAX";
						AchievedAllPowerUpsToMaxCheck();
					}
					UpdateFireballSlider(spriteLevel);
					if(maximumLevels!=spriteLevel)
					{
						fireballValueText.text=GetLevelValueForPowerup("Sprite",spriteLevel,"Duration",maximumLevels).ToString();
						gameManager.spritesDurationValue=GetLevelValueForPowerup("Sprite",spriteLevel,"Duration",maximumLevels);
					}
					else
					{
						fireballValueText.text=GetLevelValueForPowerup("Sprite",spriteLevel,"Duration",maximumLevels).ToString();
						gameManager.spritesDurationValue=GetLevelValueForPowerup("Sprite",spriteLevel,"Duration",maximumLevels);
					}
					if(spriteLevel!=5)
					{
						fireballBuyText.text=GetCostForPowerup("Sprite",spriteLevel+1,maximumLevels).ToString();
					}
				}
				else
				{
					coinsLowPopUp.SetActive(true);
					notEnoughGemsText.text="YOU DON'T HAVE ENOUGH CAPS";
				}
				break;
			}

		case 6:
			{
				
				int valueCost;
				IDictionary powerTequila = (IDictionary)gameManager.powerupDetailsDict["Tequila"];
				maximumLevels= powerTequila.Count;
				valueCost=GetCostForPowerup("Tequila",tequilaLevel+1,maximumLevels);
				if(playerCurrentCoinCount>=valueCost)
				{
					if(tequilaLevel<=6)
					{
						playerCurrentCoinCount-=valueCost;
						tequilaLevel++;
						upgradesDetails["Tequila"]=(tequilaLevel).ToString();
						UpdateCoinsInDict();
					}
					if(tequilaLevel==5)
					{
						UpdateCoinsInDict();
						bazookaValueText.color=new Color(214f/255,1f/255f,0f/255f,255f/255);
						bazookaButton.GetComponent<Button>().interactable=false;
						bazookaBuyText.text="MAX";
						AchievedAllPowerUpsToMaxCheck();
					}
					UpdateBazookaSlider(tequilaLevel);
					if(maximumLevels!=tequilaLevel)
					{
						bazookaValueText.text=GetLevelValueForPowerup("Tequila",tequilaLevel,"Duration",maximumLevels).ToString();
						gameManager.tequilaDurationValue=GetLevelValueForPowerup("Tequila",tequilaLevel,"Duration",maximumLevels);
					}
					else
					{
						bazookaValueText.text=GetLevelValueForPowerup("Tequila",tequilaLevel,"Duration",maximumLevels).ToString();
						gameManager.tequilaDurationValue=GetLevelValueForPowerup("Tequila",tequilaLevel,"Duration",maximumLevels);
					}	
					if(tequilaLevel!=5)
					{
						bazookaBuyText.text=GetCostForPowerup("Tequila",tequilaLevel+1,maximumLevels).ToString();
					}
				}
				else
				{
					coinsLowPopUp.SetActive(true);
					notEnoughGemsText.text="YOU DON'T HAVE ENOUGH CAPS";
				}
				break;
			}

		case 7:
			{	
				int valueCost;
				IDictionary powerShield = (IDictionary)gameManager.powerupDetailsDict["Shield"];
				maximumLevels= powerShield.Count;
				valueCost=GetCostForPowerup("Shield",shieldLevel+1,maximumLevels);
				if(playerCurrentCoinCount>=valueCost)
				{
					if(shieldLevel<=6)
					{
						playerCurrentCoinCount-=valueCost;
						shieldLevel++;
						upgradesDetails["Shield"]=(shieldLevel).ToString();
						UpdateCoinsInDict();
					}
					if(shieldLevel==5)
					{
						UpdateCoinsInDict();
						invisibilityValueText.color=new Color(214f/255,1f/255f,0f/255f,255f/255);
						invisibilityButton.GetComponent<Button>().interactable=false;
						invisibleBuyText.text="MAX";
						AchievedAllPowerUpsToMaxCheck();
					}
					UpdateInvisiblitySlider(shieldLevel);
					if(maximumLevels!=shieldLevel)
					{
						invisibilityValueText.text=GetLevelValueForPowerup("Shield",shieldLevel,"Duration",maximumLevels).ToString();
						gameManager.shieldDurationValue=GetLevelValueForPowerup("Shield",shieldLevel,"Duration",maximumLevels);
					}
					else
					{
						invisibilityValueText.text=GetLevelValueForPowerup("Shield",shieldLevel,"Duration",maximumLevels).ToString();
						gameManager.shieldDurationValue=GetLevelValueForPowerup("Shield",shieldLevel,"Duration",maximumLevels);
					}	
					if(shieldLevel!=5)
					{
						invisibleBuyText.text=GetCostForPowerup("Shield",shieldLevel+1,maximumLevels).ToString();
					}
					GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent", "Shield", "Levels", shieldLevel-1);
				}
				else
				{
					coinsLowPopUp.SetActive(true);
					notEnoughGemsText.text="YOU DON'T HAVE ENOUGH CAPS";
				}
				break;
				
			}

		case 8:
			{
				
				int valueCost;
				IDictionary powerMagnet = (IDictionary)gameManager.powerupDetailsDict["Magnet"];
				maximumLevels= powerMagnet.Count;
				valueCost=GetCostForPowerup("Magnet",magnetLevel+1,maximumLevels);
				if(playerCurrentCoinCount>=valueCost)
				{
					if(magnetLevel<=6)
					{
						playerCurrentCoinCount-=valueCost;
						magnetLevel++;
						upgradesDetails["Magnet"]=(magnetLevel).ToString();
						UpdateCoinsInDict();
					}
					if(magnetLevel==5)
					{
						UpdateCoinsInDict();
						magnetValueText.color=new Color(214f/255,1f/255f,0f/255f,255f/255);
						magnetButton.GetComponent<Button>().interactable=false;
						magnetBuyText.text="MAX";
						AchievedAllPowerUpsToMaxCheck();
					}
					UpdateMagnetSlider(magnetLevel);
					if(maximumLevels!=magnetLevel)
					{
						magnetValueText.text=GetLevelValueForPowerup("Magnet",magnetLevel,"Duration",maximumLevels).ToString();
						gameManager.magnetDurationValue=GetLevelValueForPowerup("Magnet",magnetLevel,"Duration",maximumLevels);
					}
					else
					{
						magnetValueText.text=GetLevelValueForPowerup("Magnet",magnetLevel,"Duration",maximumLevels).ToString();
						gameManager.magnetDurationValue=GetLevelValueForPowerup("Magnet",magnetLevel,"Duration",maximumLevels);
					}	
					if(magnetLevel!=5)
					{
						magnetBuyText.text=GetCostForPowerup("Magnet",magnetLevel+1,maximumLevels).ToString();
					}
					GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent", "Magnet", "Levels", magnetLevel-1);
				}
				else
				{
					coinsLowPopUp.SetActive(true);
					notEnoughGemsText.text="YOU DON'T HAVE ENOUGH CAPS";
				}
				break;
				
			}

		case 10:
			{
				int valueCost;
				IDictionary powerCapsDoubler = (IDictionary)gameManager.powerupDetailsDict["CapsDoubler"];
				maximumLevels= powerCapsDoubler.Count;
				valueCost=GetCostForPowerup("CapsDoubler",capsDoublerLevel+1,maximumLevels);
				if(playerCurrentCoinCount>=valueCost)
				{
					if(capsDoublerLevel<=6)
					{
						playerCurrentCoinCount-=valueCost;
						capsDoublerLevel++;
						upgradesDetails["CapsDoubler"]=(capsDoublerLevel).ToString();
						UpdateCoinsInDict();
					}
					if(capsDoublerLevel==5)
					{
						UpdateCoinsInDict();
						coinsValueText.color=new Color(214f/255,1f/255f,0f/255f,255f/255);
						coinDoublerButton.GetComponent<Button>().interactable=false;
						coinDoublerBuyText.text="MAX";
						AchievedAllPowerUpsToMaxCheck();
					}
					UpdateCoinDoublerSlider(capsDoublerLevel);
					if(maximumLevels!=capsDoublerLevel)
					{
						coinsValueText.text=GetLevelValueForPowerup("CapsDoubler",capsDoublerLevel,"Duration",maximumLevels).ToString();
						gameManager.capsDoublerDurationValue=GetLevelValueForPowerup("CapsDoubler",capsDoublerLevel,"Duration",maximumLevels);
					}
					else
					{
						coinsValueText.text=GetLevelValueForPowerup("CapsDoubler",capsDoublerLevel,"Duration",maximumLevels).ToString();
						gameManager.capsDoublerDurationValue=GetLevelValueForPowerup("CapsDoubler",capsDoublerLevel,"Duration",maximumLevels);
					}	
					if(capsDoublerLevel!=5)
					{
						coinDoublerBuyText.text=GetCostForPowerup("CapsDoubler",capsDoublerLevel+1,maximumLevels).ToString();
					}
					GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent", "CapsDoubler", "Levels", capsDoublerLevel-1);
				}
				else
				{
					coinsLowPopUp.SetActive(true);
					notEnoughGemsText.text="YOU DON'T HAVE ENOUGH CAPS";
				}
				break;
				
			}
		default:
			break;
		}
		// Stores the same Upgrades dictionary back under its key, so the next save of
		// playerDetailsDict carries any level change.
		gameManager.playerDetailsDict["Upgrades"]=upgradesDetails;
	}

	/// <summary>
	/// Called whenever an upgrade reaches 5. The achievement fires only when all seven levels are
	/// 5, the saved UpgradedAllPowerUps is 0 and UnlockAllAchievement is not 1. Firing shows the
	/// panel, clears the instance flag and saves UpgradedAllPowerUps as "1", so later sessions skip
	/// it.
	/// </summary>
	public void AchievedAllPowerUpsToMaxCheck()
	{
		if(upgradedAllPowerUps)
		{
			// Every power-up level must equal 5.
			if(bonusScoreLevel==5 && spriteLevel==5 && tequilaLevel==5 && shieldLevel==5 && magnetLevel==5  && ultraLevel==5 && capsDoublerLevel==5)
			{
				upgradedAllPowerUpsValue=int.Parse((string)gameManager.playerDetailsDict["UpgradedAllPowerUps"]);
				if(upgradedAllPowerUpsValue==0)
				{
					int unlockAllAch=int.Parse((string)gameManager.playerDetailsDict["UnlockAllAchievement"]);
					if(unlockAllAch!=1)
					{
						PlayAnimateForStoreAchievementPanel();
						upgradedAllPowerUps=false;
						upgradedAllPowerUpsValue=1;
						gameManager.playerDetailsDict["UpgradedAllPowerUps"]=(upgradedAllPowerUpsValue).ToString();
						string playerDictData=Json.Serialize(gameManager.playerDetailsDict);
						DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey,playerDictData);
					}
				}
			}

		}
	}

	/// <summary>
	/// Shows the panel and starts, by name, a coroutine that hides it after 5 seconds of scaled
	/// time.
	/// </summary>
	public void PlayAnimateForStoreAchievementPanel()
	{
		Debug.Log("Perform operation");
		storeAchievementPanel.SetActive(true);
		StartCoroutine("CloseStoreAchievementPanel");

	}

	IEnumerator CloseStoreAchievementPanel()
	{

		yield return new WaitForSeconds(5);
		storeAchievementPanel.SetActive(false);
	}


	/// <summary>
	/// Scrolls both lists to the top, then closes the store. In the main menu it returns to the
	/// menu; from gameplay it requests an interstitial and shows the lose screen again. Either way
	/// the upgrades tab is left active for the next opening.
	/// </summary>
	public void BackButtonClicked()
	{
		upgradesScrollRect.verticalNormalizedPosition = 1;
		purchaseScrollRect.verticalNormalizedPosition = 1;
		if(Application.loadedLevelName=="MainMenu")
		{
			MainMenuUIManager.Instance.storeScreen.SetActive(false);
			mainMenuScreen.SetActive(true);
		}
		else
		{			
			SocialAll.Instance.ShowInterstitial();
			GameplayUIManager.Instance.storeScreen.SetActive(false);
			GameplayUIManager.Instance.playerLoseScreen.SetActive(true);
		}

		upgradeContent.SetActive (true);
		coinsContent.SetActive (false);
		purchaseScrollRect.verticalNormalizedPosition = 1;

	}

	/// <summary>
	/// Waits 0.6 seconds of real time, yielding once per frame, so the wait still ends when
	/// Time.timeScale is 0. It then returns to the main menu with the upgrades tab active.
	/// </summary>
	IEnumerator StoreScreenReverseAnimate()
	{
		float pauseEndTime = Time.realtimeSinceStartup + 0.6f;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		MainMenuUIManager.Instance.storeScreen.SetActive(false);
		mainMenuScreen.SetActive(true);
		upgradeContent.SetActive (true);
		coinsContent.SetActive (false);
		purchaseScrollRect.verticalNormalizedPosition = 1;
	}

	//Collecting Coins :)
	public void PurchaseCoin(int coinIndex)
	{
		// Adds a fixed caps amount for indexes 1 to 5. An unknown index adds nothing, but the
		// popup still appears and the unchanged total is saved. For example, index 2 with 400 caps
		// saves "2900".
		switch (coinIndex)
		{
		case 1://pouch of free coins
			playerCurrentCoinCount+=pouchOfCoins;
			break;
		case 2://sack of free coins
			playerCurrentCoinCount+=sackOfCoins;
			break;
		case 3://bag of free coins
			playerCurrentCoinCount+=bagOfCoins;
			break;
		case 4://type1 coins
			playerCurrentCoinCount+=type1Coins;
			break;
		case 5:
			playerCurrentCoinCount+=100000000;
			break;

		default:
			break;
		}
		coinsAddingPopUp.SetActive(true);
		UpdateCoinsInDict();
	}

	public void CoinsAddingOKButton()
	{
		coinsAddingPopUp.SetActive(false);
	}


	/// <summary>
	/// Writes only the coin count, but serializes and saves the whole dictionary, including any
	/// upgrade or gem change already in it, and then reloads the coin label.
	/// </summary>
	public void UpdateCoinsInDict()
	{
		gameManager.playerDetailsDict["Coins"]=(playerCurrentCoinCount).ToString();
		string playerDictData=Json.Serialize(gameManager.playerDetailsDict);
		DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey,playerDictData);
		UpdateCoinsInUI();
	}

	/// <summary>
	/// Maps health levels 1 to 5 to slider values 20 to 100. Level 0 and any other value leave the
	/// slider where it was.
	/// </summary>
	public void UpdateHealthSlider(int healthLevel)
	{
		
		if(healthLevel==1)
		{
			healthSlider.value=sliderValueOfFiveOfOne;
		}
		if(healthLevel==2)
		{
			healthSlider.value=sliderValueOfFiveOfTwo;
			
		}
		if(healthLevel==3)
		{
			healthSlider.value=sliderValueOfFiveOfThree;
			
		}
		if(healthLevel==4)
		{
			healthSlider.value=sliderValueOfFiveOfFour;
			
		}
		if(healthLevel==5)
		{
			healthSlider.value=sliderValueOfFiveOfFive;
			
		}
		
	}
	
	public void UpdateAmmoSlider(int ammoBoxLevel)
	{
		if(ammoBoxLevel==1)
		{
			ammoSlider.value=sliderValueOfFiveOfOne;
		}
		if(ammoBoxLevel==2)
		{
			ammoSlider.value=sliderValueOfFiveOfTwo;
			
		}
		if(ammoBoxLevel==3)
		{
			ammoSlider.value=sliderValueOfFiveOfThree;
			
		}
		if(ammoBoxLevel==4)
		{
			ammoSlider.value=sliderValueOfFiveOfFour;
			
		}
		if(ammoBoxLevel==5)
		{
			ammoSlider.value=sliderValueOfFiveOfFive;
			
		}
		
	}
	
	/// <summary>
	/// The Damage slider and the seven power-up sliders also map level 0 to 0. Values outside 0 to
	/// 5 leave the slider unchanged.
	/// </summary>
	public void UpdateDamageSlider(int pistolLevel)
	{
		
		if(pistolLevel==0)
		{
			damageSlider.value=sliderValueOfFiveOfZero;
		}
		
		if(pistolLevel==1)
		{
			damageSlider.value=sliderValueOfFiveOfOne;
		}
		if(pistolLevel==2)
		{
			damageSlider.value=sliderValueOfFiveOfTwo;
			
		}
		if(pistolLevel==3)
		{
			damageSlider.value=sliderValueOfFiveOfThree;
			
		}
		if(pistolLevel==4)
		{
			damageSlider.value=sliderValueOfFiveOfFour;
			
		}
		if(pistolLevel==5)
		{
			damageSlider.value=sliderValueOfFiveOfFive;
			
		}
		
	}
	
	/// <summary>
	/// The parameter hides the field of the same name, so only the level passed in is used.
	/// </summary>
	public void UpdatePowershotSlider(int bonusScoreLevel)
	{
		
		if(bonusScoreLevel==0)
		{
			powershotDamageSlider.value=sliderValueOfFiveOfZero;
		}
		if(bonusScoreLevel==1)
		{
			powershotDamageSlider.value=sliderValueOfFiveOfOne;
		}
		if(bonusScoreLevel==2)
		{
			powershotDamageSlider.value=sliderValueOfFiveOfTwo;
			
		}
		if(bonusScoreLevel==3)
		{
			powershotDamageSlider.value=sliderValueOfFiveOfThree;
			
		}
		if(bonusScoreLevel==4)
		{
			powershotDamageSlider.value=sliderValueOfFiveOfFour;
			
		}
		if(bonusScoreLevel==5)
		{
			powershotDamageSlider.value=sliderValueOfFiveOfFive;
			
		}
		
	}
	
	public void UpdateFireballSlider(int spriteLevel)
	{

		if(spriteLevel==0)
		{
			fireballSlider.value=sliderValueOfFiveOfZero;
		}
		if(spriteLevel==1)
		{
			fireballSlider.value=sliderValueOfFiveOfOne;
		}
		if(spriteLevel==2)
		{
			fireballSlider.value=sliderValueOfFiveOfTwo;
			
		}
		if(spriteLevel==3)
		{
			fireballSlider.value=sliderValueOfFiveOfThree;
			
		}
		if(spriteLevel==4)
		{
			fireballSlider.value=sliderValueOfFiveOfFour;
			
		}
		if(spriteLevel==5)
		{
			fireballSlider.value=sliderValueOfFiveOfFive;
			
		}
		
	}
	
		public void UpdateBazookaSlider(int tequilaLevel)
	{
		
		if(tequilaLevel==0)
		{
			bazookaSlider.value=sliderValueOfFiveOfZero;
		}
		if(tequilaLevel==1)
		{
			bazookaSlider.value=sliderValueOfFiveOfOne;
		}
		if(tequilaLevel==2)
		{
			bazookaSlider.value=sliderValueOfFiveOfTwo;
			
		}
		if(tequilaLevel==3)
		{
			bazookaSlider.value=sliderValueOfFiveOfThree;
			
		}
		if(tequilaLevel==4)
		{
			bazookaSlider.value=sliderValueOfFiveOfFour;
			
		}
		if(tequilaLevel==5)
		{
			bazookaSlider.value=sliderValueOfFiveOfFive;
			
		}
		
	}
	public void UpdateUltraSlider(int ultraLevel)
	{
		
		if(ultraLevel==0)
		{
			ultraSlider.value=sliderValueOfFiveOfZero;
		}
		if(ultraLevel==1)
		{
			ultraSlider.value=sliderValueOfFiveOfOne;
		}
		if(ultraLevel==2)
		{
			ultraSlider.value=sliderValueOfFiveOfTwo;
			
		}
		if(ultraLevel==3)
		{
			ultraSlider.value=sliderValueOfFiveOfThree;
			
		}
		if(ultraLevel==4)
		{
			ultraSlider.value=sliderValueOfFiveOfFour;
			
		}
		if(ultraLevel==5)
		{
			ultraSlider.value=sliderValueOfFiveOfFive;
			
		}
		
	}
	public void UpdateInvisiblitySlider(int shieldLevel)
	{
		
		if(shieldLevel==0)
		{
			invisiblitySlider.value=sliderValueOfFiveOfZero;
		}
		if(shieldLevel==1)
		{
			invisiblitySlider.value=sliderValueOfFiveOfOne;
		}
		if(shieldLevel==2)
		{
			invisiblitySlider.value=sliderValueOfFiveOfTwo;
			
		}
		if(shieldLevel==3)
		{
			invisiblitySlider.value=sliderValueOfFiveOfThree;
			
		}
		if(shieldLevel==4)
		{
			invisiblitySlider.value=sliderValueOfFiveOfFour;
			
		}
		if(shieldLevel==5)
		{
			invisiblitySlider.value=sliderValueOfFiveOfFive;
			
		}
		
	}
	public void UpdateMagnetSlider(int magnetLevel)
	{
		
		if(magnetLevel==0)
		{
			magnetSlider.value=sliderValueOfFiveOfZero;
		}
		if(magnetLevel==1)
		{
			magnetSlider.value=sliderValueOfFiveOfOne;
		}
		if(magnetLevel==2)
		{
			magnetSlider.value=sliderValueOfFiveOfTwo;
			
		}
		if(magnetLevel==3)
		{
			magnetSlider.value=sliderValueOfFiveOfThree;
			
		}
		if(magnetLevel==4)
		{
			magnetSlider.value=sliderValueOfFiveOfFour;
			
		}
		if(magnetLevel==5)
		{
			
			magnetSlider.value=sliderValueOfFiveOfFive;
			
		}
		
	}
	public void UpdateCoinDoublerSlider(int capsDoublerLevel)
	{
		
		if(capsDoublerLevel==0)
		{
			coinDoublerSlider.value=sliderValueOfFiveOfZero;
		}
		if(capsDoublerLevel==1)
		{
			coinDoublerSlider.value=sliderValueOfFiveOfOne;
		}
		if(capsDoublerLevel==2)
		{
			coinDoublerSlider.value=sliderValueOfFiveOfTwo;
			
		}
		if(capsDoublerLevel==3)
		{
			coinDoublerSlider.value=sliderValueOfFiveOfThree;
			
		}
		if(capsDoublerLevel==4)
		{
			coinDoublerSlider.value=sliderValueOfFiveOfFour;
			
		}
		if(capsDoublerLevel==5)
		{
			coinDoublerSlider.value=sliderValueOfFiveOfFive;
			
		}
		
	}

	/// <summary>
	/// Popup shown after a caps-pack purchase; PurchasePopUpClose handles closing it.
	/// </summary>
	public GameObject purchaseSuccessPopUp;

	/// <summary>
	/// If the store was opened from gameplay with linkToStore 1, closing the popup also closes the
	/// store and compares saved gems with the revive price. With 12 gems and a reviveNPlayCount of
	/// 10, it asks to continue for 10 gems; with fewer gems than the price, the caps-low popup
	/// appears instead.
	/// </summary>
	public void PurchasePopUpClose()
	{
		purchaseSuccessPopUp.SetActive(false);

		if(Application.loadedLevelName=="Boozeguru_Game" && GameplayUIManager.Instance.linkToStore==1)
		{
			GameplayUIManager.Instance.hideUIImage.SetActive(true);
			GameplayUIManager.Instance.storeScreen.SetActive(false);
			GameplayUIManager.Instance.linkToStore=0;

			int gemsCount=int.Parse((string)gameManager.playerDetailsDict["GemsCollected"]);

			if(gemsCount>=PlayerControllerMove.Instance.reviveNPlayCount)
			{
				GameplayUIManager.Instance.gemsPopupText.text="DO YOU WANT TO CONTINUE FOR "+PlayerControllerMove.Instance.reviveNPlayCount+" GEMS?";
				GameplayUIManager.Instance.GemsSaveLifeUI.SetActive(true);
				// Pausing here stops scaled-time updates until Time.timeScale is set again. The
				// power bar and pause button are hidden in the meantime.
				Time.timeScale=0;
				GameplayUIManager.Instance.powerBarImage.SetActive(false);
				GameplayUIManager.Instance.pauseBtn.SetActive(false);
			}
			else
			{
				GameplayUIManager.Instance.capsLowPopUp.SetActive(true);
				GameplayUIManager.Instance.hideUIImage.SetActive(false);
			}

		}

	}

	/// <summary>
	/// Callers must write the changed counts into playerDetailsDict first, because both UI
	/// refreshes reload the caches from it.
	/// </summary>
	public void UpdateInDict()
	{
		string playerDictData=Json.Serialize(gameManager.playerDetailsDict);
		DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey,playerDictData);
		UpdateCoinsInUI();
		UpdateGemsInUI();
	}

	public GameObject storeScreen;
	public GameObject purchaseScreen;

	/// <summary>
	/// Tab button helper that OnEnable calls outside the game scene when it switches to the
	/// upgrades tab.
	/// </summary>
	public BtnBGToggler upgradesBtnTglr;

	static Dictionary<string,int> tabDataSwitch;

}
