/*
 * In-app purchase button. A click buys the product whose ID is this object's name, and the success
 * handler applies that product's effect to the score label, the per-second label or the ad-free
 * save.
 */
using UnityEngine;

public class PowerUpItem : MonoBehaviour {

	UILabel scorelbl;
	UILabel pslbl;
	// Use this for initialization
	void Start () {

		scorelbl = GameObject.FindGameObjectWithTag ("score").GetComponent<UILabel> ();
		pslbl = GameObject.FindGameObjectWithTag ("ps").GetComponent<UILabel> ();


		IABAndroid.init (
			
			"YOUR_GOOGLE_PLAY_LICENSE_KEY"
			);



		// Every instance subscribes to the same static events, so each success reaches all
		// buttons. The name check in the handler keeps only the matching one.
		IABAndroidManager.billingSupportedEvent += AndroidBillingLive;
		IABAndroidManager.purchaseSucceededEvent	+= AndroidPurchaseSucceeded;
		IABAndroidManager.purchaseFailedEvent		+= AndroidPurchaseFailed;
		IABAndroidManager.purchaseCancelledEvent	+= AndroidPurchaseCancelled;
	}

	void OnClick() {

		IABAndroid.purchaseProduct (name);
	}

	private void AndroidBillingLive( bool live ) {
	}
	
	private void AndroidPurchaseSucceeded( string ID ) {
		if (ID != name) {
			return;
		}
		if (ID == "removeads") {
			
			PlayerSaves.SetBool("adfree", true);
			
		}
		if (ID == "doublecoin") {
			// Doubling changes only the label; MainScript saves the labels every 30 seconds.
			scorelbl.text = (long.Parse(scorelbl.text) + long.Parse(scorelbl.text)).ToString();
		}
		if (ID == "doubleearning") {
			pslbl.text = (long.Parse(pslbl.text) + long.Parse(pslbl.text)).ToString();
		}
		if (ID == "coinblast") {
			scorelbl.text = (long.Parse(scorelbl.text) + 1000000).ToString();
		}
	}

	private void AndroidPurchaseCancelled( string PC ) {
	}

	private void AndroidPurchaseFailed( string PF ) {
	}
	
}
