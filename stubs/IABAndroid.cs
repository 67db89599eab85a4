// Stand-in for the Android in-app billing plug-in, which can't be had here: nothing is ever paid. A purchase
// answers unpaid, through purchaseFailedEvent; only a test's own call of RaisePurchaseSucceeded raises a paid one.
using System;

public class IABAndroid {

	public static void init (string publicKey) {
	}

	public static void purchaseProduct (string sku) {
		IABAndroidManager.RaisePurchaseFailed (sku);
	}
}

public class IABAndroidManager {

	public static event Action<bool> billingSupportedEvent;
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<string> purchaseCancelledEvent;

	internal static void RaisePurchaseFailed (string sku) {
		if (purchaseFailedEvent != null)
			purchaseFailedEvent (sku);
	}

	// For tests only
	public static void RaisePurchaseSucceeded (string sku) {
		if (purchaseSucceededEvent != null)
			purchaseSucceededEvent (sku);
	}
}
