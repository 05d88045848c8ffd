// Stand-in for OpenIAB (OnePF): a store that answers unpaid. init reports billing supported, an
// inventory holds no purchase, a purchase fails with code 6. Only a test's own call to
// OpenIAB.TestPays makes the next purchase of one sku succeed.
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
	public enum OptionsVerifyMode { VERIFY_EVERYTHING }
	public enum SearchStrategy { INSTALLER_THEN_BEST_FIT }

	public class Options
	{
		public int checkInventoryTimeoutMs, discoveryTimeoutMs;
		public bool checkInventory;
		public OptionsVerifyMode verifyMode;
		public string[] prefferedStoreNames, availableStoreNames;
		public Dictionary<string, string> storeKeys;
		public SearchStrategy storeSearchStrategy;
	}

	public static class OpenIAB_Android { public const string STORE_GOOGLE = "com.google.play"; }
	public static class OpenIAB_iOS { public const string STORE = "com.apple.appstore"; }
	public static class OpenIAB_WP8 { public const string STORE = "com.microsoft.wp8"; }

	public class Purchase
	{
		public string Sku { get; private set; }
		public Purchase(string sku) { Sku = sku; }
		public override string ToString() { return "SKU:" + Sku; }
	}

	public class Inventory
	{
		List<Purchase> purchases;
		public Inventory(List<Purchase> purchases) { this.purchases = purchases; }
		public List<Purchase> GetAllPurchases() { return new List<Purchase>(purchases); }
		public List<string> GetAllOwnedSkus() { return purchases.ConvertAll(p => p.Sku); }
		public override string ToString() { return "{purchases: [" + string.Join(", ", purchases) + "]}"; }
	}

	public static class OpenIAB
	{
		// What TestPays set up lasts only as long as the engine run it was made in: an engine
		// reset destroys the marker object and the store forgets.
		static GameObject testAccount;
		static List<string> paying = new List<string>();
		static List<Purchase> owned = new List<Purchase>();

		/// <summary>For tests only: the next purchaseProduct of this sku is paid; the purchase is then owned until consumed.</summary>
		public static void TestPays(string sku)
		{
			Forget();
			if (testAccount == null)
			{
				testAccount = new GameObject("OpenIAB test account");
				Object.DontDestroyOnLoad(testAccount);
			}
			paying.Add(sku);
		}

		static void Forget()
		{
			if (testAccount != null) return;
			paying.Clear();
			owned.Clear();
		}

		public static void mapSku(string sku, string storeName, string storeSku) { }

		public static void init(Options options) { OpenIABEventManager.BillingSupported(); }

		public static void queryInventory()
		{
			Forget();
			OpenIABEventManager.QueryInventorySucceeded(new Inventory(new List<Purchase>(owned)));
		}

		public static void purchaseProduct(string sku, string developerPayload)
		{
			Forget();
			if (!paying.Remove(sku))
			{
				OpenIABEventManager.PurchaseFailed(6, "Purchase failed: no payment");
				return;
			}
			Purchase purchase = new Purchase(sku);
			owned.Add(purchase);
			OpenIABEventManager.PurchaseSucceeded(purchase);
		}

		public static void consumeProduct(Purchase purchase)
		{
			Forget();
			if (owned.Remove(purchase)) OpenIABEventManager.ConsumePurchaseSucceeded(purchase);
			else OpenIABEventManager.ConsumePurchaseFailed("Item not owned: " + purchase.Sku);
		}

		/// <summary>Finds nothing to restore.</summary>
		public static void restoreTransactions() { }
	}
}
