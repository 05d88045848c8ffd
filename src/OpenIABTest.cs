/*
 * Runs in-app purchases through OpenIAB in Unity. Start maps an SKU and initializes the Google
 * store, and while the component is enabled it handles OpenIAB's billing, inventory, purchase and
 * consume events. Purchases and restores begin in UI methods that show waiting_BG and start
 * BZSingletonClass's internet-check coroutine, which is passed a method name and this gameObject.
 * Gem SKUs are consumed and credited through StoreUIManager once the consume succeeds. The
 * remove-ads SKU is kept and recorded under the PlayerPrefs key "RemoveAds", and the restore and
 * remove-ads buttons are hidden. Most outcomes show popUp with errorText, hide the fire objects
 * and start Delay, which undoes this after two real-time seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using OnePF;
using UnityEngine.UI;


public class OpenIABTest : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it points at the most recently awakened instance.
	/// </summary>
	public static OpenIABTest Instance;
	
	private const string SKU = "sku";

	/// <summary>
	/// Matched in purchaseSucceededEvent. This SKU is never consumed, so it stays owned and can
	/// come back through a restore.
	/// </summary>
	private const string RemoveAds = "com.beltavex.boozeguru.removeads";
	/// <summary>
	/// consumePurchaseSucceededEvent maps each gem SKU to the count passed to StoreUIManager; for
	/// example, itemThirtyId credits 30.
	/// </summary>
	private const string itemTenId = "com.beltavex.boozeguru.10gems";
	private const string itemThirtyId = "com.beltavex.boozeguru.30gems";
	private const string itemHundredId = "com.beltavex.boozeguru.100gems";
	private const string itemTwoFiveZeroId = "com.beltavex.boozeguru.250gems";
	private const string itemFiveZeroZeroId = "com.beltavex.boozeguru.500gems";

	private bool _isInitialized = false;

	private OnePF.Inventory _inventory;
	int _column;
	int _row;
	public GameObject waiting_BG;
	public Text errorText; 
	public MainMenuUIManager checknet;

	public GameObject popUp;
	public GameObject fire;
	public GameObject fireMove;
	public GameObject restoreButton;
	public GameObject removeAdButton;
	/// <summary>
	/// Holds the last status text written by the purchase, consume and failure handlers.
	/// </summary>
	private string _label = string.Empty;
	// Use this for initialization
	void Awake ()
	{
		Instance = this;
	}

	void Start ()
	{
		// HasKey matches the key whether it was stored as an int or a string, so both ways of
		// recording remove-ads hide the buttons on the next launch.
		if (PlayerPrefs.HasKey("RemoveAds")) {
			restoreButton.SetActive (false);
			removeAdButton.SetActive (false);
		}
		// For Google and iOS the SKU constant maps to itself; for WP8 it maps to a different store
		// name.
		OpenIAB.mapSku (SKU, OpenIAB_Android.STORE_GOOGLE, SKU);
		OpenIAB.mapSku (SKU, OpenIAB_iOS.STORE, SKU);
		OpenIAB.mapSku (SKU, OpenIAB_WP8.STORE, "ammo");
	
		// Initialization finishes asynchronously, and billingSupportedEvent reports when billing
		// is usable.
		GoogleStoreInit ();
	}

	/// <summary>
	/// Meant to be reached by name through the internet check started in OnRestoreButtonClicked. It
	/// requests restoreTransactions and then queryInventory, and the inventory result sets the
	/// restore message shown in queryInventorySucceededEvent.
	/// </summary>
	public void OnRestoreProduct()
	{
		Debug.Log ("Restore product.>>>>>>>");
		//for restore InAPps
		RestoreInAPPs ();
		OnePF.OpenIAB.queryInventory();
		Debug.Log ("OnRestoreButtonClicked");
		PlayerPrefs.SetInt ("RestoreClicked", 1);  // pref for restore button clicked.
	}

#region SUBSCRIBE_TO_EVENTS

	/// <summary>
	/// Each handler added here is removed in OnDisable, so a disabled component gets no store
	/// callbacks and is not subscribed twice when re-enabled.
	/// </summary>
	void OnEnable()
	{
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	void OnDisable()
	{
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
#endregion
	
	
#region INIT
	private void GoogleStoreInit()
	{
		// Passed below through storeKeys as the Google store's key.
		string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		Options o = new Options();
		// Timeouts are in milliseconds: 20 s for inventory checks and 10 s for store discovery.
		// With checkInventory off, owned items are learned here only through the queryInventory
		// call in OnRestoreProduct.
		o.checkInventoryTimeoutMs = 20000;
		o.discoveryTimeoutMs = 10000;
		o.checkInventory = false;
		o.verifyMode  = OptionsVerifyMode.VERIFY_EVERYTHING;	
		// Limits store discovery and the preferred store to Google alone.
		o.prefferedStoreNames = new [] {OpenIAB_Android.STORE_GOOGLE};
		o.availableStoreNames = new [] {OpenIAB_Android.STORE_GOOGLE};
		o.storeKeys = new Dictionary<string, string> {	{OpenIAB_Android.STORE_GOOGLE, key}	};
		o.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
		OpenIAB.init(o);
	}

#endregion
	
#region BILLING
	
	private void billingSupportedEvent()
	{
		_isInitialized = true;
		Debug.Log("billingSupportedEvent");
	}
	
	private void billingNotSupportedEvent(string error)
	{
		Debug.Log("billingNotSupportedEvent: " + error);
	}
	
	/// <summary>
	/// Runs after a restore's inventory query. It shows the popup and starts Delay first, then sets
	/// errorText by scanning purchases. A match on the remove-ads SKU writes the success text and
	/// breaks. Any earlier non-matching SKU has already written the not-purchased text, and the
	/// match overwrites it. For example, [10gems, removeads] ends on success, while an empty list
	/// shows not-purchased.
	/// </summary>
	private void queryInventorySucceededEvent(Inventory inventory)
	{
			popUp.SetActive(true);
			fire.SetActive(false);
			fireMove.SetActive(false);
			StartCoroutine("Delay");
			Debug.Log("queryInventorySucceededEvent: " + inventory);

		Debug.Log("queryInventorySucceededEvent: " + inventory);
		List<string> ownedProducts = inventory.GetAllOwnedSkus();
		if (inventory != null) {
			List<Purchase> allPurchasedProducts = inventory.GetAllPurchases();
			Debug.Log ("ALL PURCHASED PRODUCTS : " + allPurchasedProducts);
			if (allPurchasedProducts.Count != 0) {
				for (int i = 0; i < allPurchasedProducts.Count; i++) {
					Debug.Log ("bought product already: " + allPurchasedProducts [i].Sku);
					if (allPurchasedProducts [i].Sku == "com.beltavex.boozeguru.removeads") {
						Debug.Log ("com.beltavex.boozeguru.removeads   ................ ");
						Debug.Log ("restore Done --->>>" + allPurchasedProducts [i].Sku);
						PlayerPrefs.SetString ("RemoveAds", "true");
						restoreButton.SetActive (false);
						removeAdButton.SetActive (false);
						errorText.text = "RESTORE PURCHASE SUCCESSFUL!!";
						break;

					} else {
						errorText.text = "YOU HAVE N'T PURCHASED \n REMOVE ADS!!";
					}
				}

				Debug.Log ("ALL PURCHASED PRODUCTS ---->> : " + allPurchasedProducts.Count);
			} else {
				errorText.text = "YOU HAVE N'T PURCHASED \n REMOVE ADS!!";
			}
		}
	}
	
	private void queryInventoryFailedEvent(string error)
	{
		Debug.Log("queryInventoryFailedEvent: " + error);
		_label = error;
	}
	
	/// <summary>
	/// Gems are consumed here but granted only in consumePurchaseSucceededEvent, so a purchase
	/// whose consume fails credits nothing. Remove-ads skips consumption and is recorded
	/// immediately.
	/// </summary>
	private void purchaseSucceededEvent(Purchase purchase)
	{	
		switch(purchase.Sku)
		{
		case RemoveAds:
			removeAdButton.SetActive(false);
			restoreButton.SetActive(false);
			PlayerPrefs.SetInt("RemoveAds",1);
			Debug.Log("NON Consume purchaseSucceededEvent: " + purchase);	
			
			break;
		default: 
			
			OpenIAB.consumeProduct(purchase);	
			break;
		}
		Debug.Log("purchaseSucceededEvent: " + purchase);
		_label = "PURCHASED:" + purchase.ToString();
	}
	
	/// <summary>
	/// Both branches show the popup and start Delay, which later hides waiting_BG. Error code 7
	/// takes the branch that records RemoveAds as owned and hides both buttons.
	/// </summary>
	private void purchaseFailedEvent(int errorCode, string errorMessage)
	{
		Debug.Log("purchaseFailedEvent: " + errorMessage+"errorCode---->"+errorCode);		
		if (errorCode == 7) {
			PlayerPrefs.SetInt ("RemoveAds", 1);
		
			restoreButton.SetActive (false);
			removeAdButton.SetActive (false);
			_label = "DON'T WORRY... YOU ALREADY OWN THAT!";
			popUp.SetActive (true);
			fire.SetActive (false);
			fireMove.SetActive (false);
			errorText.text = _label;
			StartCoroutine ("Delay");
		}else {
			_label = "OOPS! PURCHASE UNSUCCESSFUL!";
			popUp.SetActive (true);
			fire.SetActive (false);
			fireMove.SetActive (false);
			errorText.text = _label;
			StartCoroutine ("Delay");
		}
		
		
	}
	
	/// <summary>
	/// The success popup shows for every consumed SKU. Only the five gem SKUs credit gems; any
	/// other SKU gets the popup alone.
	/// </summary>
	private void consumePurchaseSucceededEvent(Purchase purchase)
	{
		popUp.SetActive(true);
		fire.SetActive(false);
		fireMove.SetActive(false);
		errorText.text= "AWESOME! PURCHASE SUCCESSFUL!";
		StartCoroutine("Delay");
		Debug.Log("consumePurchaseSucceededEvent: " + purchase);
		_label = "CONSUMED: " + purchase.ToString();
		string id = purchase.Sku;
		Debug.Log("consumePurchaseSucceededEvent: id-->" +id);
		switch (id) {

		
				
			case itemTenId:
				Debug.Log("consumePurchaseSucceededEvent: id-11111->" +id);
			StoreUIManager.Instance.AfterPurchaseSuccessed(10);
				print ("Purchaged 10gems Gems ");
			break;		
			case itemThirtyId:
			Debug.Log("consumePurchaseSucceededEvent: id-2->" +id);
			StoreUIManager.Instance.AfterPurchaseSuccessed(30);
				print ("Purchaged 30gems ");
			break;	
				case itemHundredId:
			Debug.Log("consumePurchaseSucceededEvent: id-3->" +id);
			StoreUIManager.Instance.AfterPurchaseSuccessed(100);
				print ("Purchaged 100gems Gems ");
			break;	
		case itemTwoFiveZeroId:
			StoreUIManager.Instance.AfterPurchaseSuccessed(250);
			print ("Purchaged 250gems Gems ");
			break;	
		case itemFiveZeroZeroId:
			StoreUIManager.Instance.AfterPurchaseSuccessed(500);
			print ("Purchaged 500gems Gems ");
			break;	
		}			
	}
	
	/// <summary>
	/// Only logs and stores the error, so no popup appears and waiting_BG stays as it was.
	/// </summary>
	private void consumePurchaseFailedEvent(string error)
	{
		Debug.Log("consumePurchaseFailedEvent: " + error);
		_label = "Consume Failed: " + error;
	}

	
#endregion

	/// <summary>
	/// Shows waiting_BG, then passes the method name "OnRestoreProduct" and this gameObject to the
	/// internet-check coroutine.
	/// </summary>
	public void OnRestoreButtonClicked()
	{
		StartCoroutine(Singleton<BZSingletonClass>.Instance.CallCheckInternetConnection("OnRestoreProduct", gameObject));
		waiting_BG.SetActive(true);
	}

	public void RestoreInAPPs()
	{
		OpenIAB.restoreTransactions();
	}

	/// <summary>
	/// OnInAppPurchase takes no argument and reads the SKU back from BZSingletonClass, so the SKU
	/// must be stored there before the check runs.
	/// </summary>
	public void PurchaseConsum(string itemId)
	{
		Debug.LogError ("Purchase consumption");
		waiting_BG.SetActive(true);
		Singleton<BZSingletonClass>.Instance.itemName = itemId;
		StartCoroutine(Singleton<BZSingletonClass>.Instance.CallCheckInternetConnection("OnInAppPurchase", gameObject));
	}

	
	/// <summary>
	/// Waits on realtimeSinceStartup, which ignores Time.timeScale. Started at 10.0, it resumes on
	/// the first frame at or after 12.0, and yield return 0 waits one frame per pass. Every popup
	/// path starts its own Delay, and each one resets the UI when it finishes.
	/// </summary>
	IEnumerator Delay() {
		Debug.LogError ("3.......");
		float delayStartedRealTime = Time.realtimeSinceStartup;
		float resumeTimeRealTime = delayStartedRealTime + 2.0f;
		while (Time.realtimeSinceStartup < resumeTimeRealTime) {
			
			yield return 0;
		}
		Debug.LogError ("4.......");
		waiting_BG.SetActive(false);
		errorText.text = string.Empty;
		popUp.SetActive(false);
		fire.SetActive(true);
		fireMove.SetActive(true);
	}
	public void OnInAppPurchase()
	{
		// Reads the SKU that PurchaseConsum stored and passes an empty string as the second
		// argument.
		string itemid = Singleton<BZSingletonClass>.Instance.itemName;
		OpenIAB.purchaseProduct (itemid, "");

		Debug.Log ("IN App Init------>");
	}

	/// <summary>
	/// Upper-cases the message and appends "!!", so "timeout" shows as "TIMEOUT!!".
	/// </summary>
	public void FailedTransaction(string error)
	{
		
		Debug.LogError("6.......");
		string err = error.ToUpper();
		errorText.text = err+"!!";
		popUp.SetActive(true);
		fire.SetActive(false);
		fireMove.SetActive(false);
		StartCoroutine("Delay");

	}

		
	/// <summary>
	/// Maps "10", "30", "100", "250" and "500" to gem credits, and "RemoveAds" to ownership plus
	/// hidden buttons. Any other string shows only the success popup.
	/// </summary>
	public void InPurchaseDone(string inAppCoins)
		{
		Debug.LogError("On purchase done.....>>>>>"+inAppCoins);
		popUp.SetActive(true);
		fire.SetActive(false);
		fireMove.SetActive(false);
		errorText.text= "AWESOME! PURCHASE SUCCESSFUL!";
		StartCoroutine("Delay");
		Debug.LogError("1.......");
		if (inAppCoins == "10") {
			
			Debug.LogError("On purchase done>>>>>1");
			StoreUIManager.Instance.AfterPurchaseSuccessed(10);

		} else if (inAppCoins == "30") {
			StoreUIManager.Instance.AfterPurchaseSuccessed(30);

		} else if (inAppCoins == "100") {
			StoreUIManager.Instance.AfterPurchaseSuccessed(100);

		} else if (inAppCoins == "250") {
			StoreUIManager.Instance.AfterPurchaseSuccessed(250);

		} else if (inAppCoins == "500") {
			StoreUIManager.Instance.AfterPurchaseSuccessed(500);

		} else if (inAppCoins == "RemoveAds") {
			Debug.LogError("Remove Ads.......4");
			PlayerPrefs.SetInt ("RemoveAds", 1);
			restoreButton.SetActive(false);
			removeAdButton.SetActive(false);

		}

		}
	/// <summary>
	/// Only "RemoveAds" counts as restored. Any other string shows the not-purchased message.
	/// </summary>
	public void RestoreDone(string inAppCoins)
	{
		Debug.LogError("On Restore done.....>>>>>"+inAppCoins);
		popUp.SetActive(true);
		fire.SetActive(false);
		fireMove.SetActive(false);
		StartCoroutine("Delay");
		Debug.LogError("1.......");
		if (inAppCoins == "RemoveAds") {
			Debug.LogError("Remove Ads.......5");
			PlayerPrefs.SetInt ("RemoveAds", 1);
			restoreButton.SetActive(false);
			removeAdButton.SetActive(false);
			errorText.text= "RESTORE PURCHASE SUCCESSFUL!!";

		}else {
			errorText.text = "YOU HAVE N'T PURCHASED \n REMOVE ADS!!";
		}

		Debug.LogError("2.......");

	}
	
	/// <summary>
	/// waiting_BG stays visible until Delay hides it two seconds later.
	/// </summary>
	public void NoInternetConnection()
	{
		waiting_BG.SetActive(true);
		errorText.text= "NO INTERNET \nCONNECTION!!";
		popUp.SetActive(true);
		fire.SetActive(false);
		fireMove.SetActive(false);
		StartCoroutine("Delay");
	}
}
