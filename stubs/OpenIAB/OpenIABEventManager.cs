// Stand-in for OpenIAB's OpenIABEventManager: the store's answers as static events, raised at once
// by the OnePF.OpenIAB stand-in. The store never reports billing unsupported or a failed query.
using System;
using OnePF;

public static class OpenIABEventManager
{
	public static event Action billingSupportedEvent;
	/// <summary>
	/// This event and queryInventoryFailedEvent keep no handler, so code hooked to them never runs;
	/// OpenIAB raises them when billing is missing or a query fails.
	/// </summary>
	public static event Action<string> billingNotSupportedEvent { add { } remove { } }
	public static event Action<Inventory> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent { add { } remove { } }
	public static event Action<Purchase> purchaseSucceededEvent;
	public static event Action<int, string> purchaseFailedEvent;
	public static event Action<Purchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
	internal static void QueryInventorySucceeded(Inventory inventory) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(inventory); }
	internal static void PurchaseSucceeded(Purchase purchase) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase); }
	internal static void PurchaseFailed(int code, string message) { if (purchaseFailedEvent != null) purchaseFailedEvent(code, message); }
	internal static void ConsumePurchaseSucceeded(Purchase purchase) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase); }
	internal static void ConsumePurchaseFailed(string error) { if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error); }
}
