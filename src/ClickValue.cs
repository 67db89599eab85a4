/*
 * Sells click-value upgrades. A purchase spends the shown price from the score and makes the shown
 * worth the new click value on the shared GlobalVariables. It then raises the price fivefold, the
 * level by one and the worth twofold, saving each value.
 */
using UnityEngine;

public class ClickValue : MonoBehaviour {

	UILabel storeItemPrice;
	UILabel storeItemLV;
	UILabel storeItemWorth;
	UILabel scoreLbl;
	GlobalVariables global;
	// Use this for initialization
	void Start () {
		scoreLbl = GameObject.FindGameObjectWithTag ("score").GetComponent<UILabel> ();
		global = GameObject.FindGameObjectWithTag ("click").GetComponent<GlobalVariables> ();
		storeItemPrice = transform.FindChild("storeItemPrice").GetComponent<UILabel> ();
		storeItemLV = transform.FindChild("storeItemLV").GetComponent<UILabel> ();
		storeItemWorth = transform.FindChild("storeItemWorth").GetComponent<UILabel> ();
		
		// On a first run, the labels' scene text seeds the saved values; on later runs, the saved
		// values overwrite the labels.
		if (!PlayerSaves.GetBool ("hasPlayed")) {
			
			PlayerSaves.SetString ("clickItemPrice", storeItemPrice.text);
			PlayerSaves.SetString ("clickItemLV", storeItemLV.text);
			PlayerSaves.SetString ("clickItemWorth", storeItemWorth.text);
		}
		else {
			
			storeItemPrice.text = PlayerSaves.GetString("clickItemPrice");
			storeItemLV.text = PlayerSaves.GetString("clickItemLV");
			storeItemWorth.text = PlayerSaves.GetString("clickItemWorth");
			
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick() {
		
			// Example: score 150, price 100 and worth 2 leave clickValue 2, score 50, price 500
			// and worth 4. The click value is replaced by the worth, not added to it.
			if(long.Parse (scoreLbl.text) >= long.Parse (storeItemPrice.text)) {
				
				// Added to click value
				global.clickValue = storeItemWorth.text;
				PlayerSaves.SetString("clickValue", global.clickValue);
				
				
				//Remove coins when bought
				scoreLbl.text = (long.Parse (scoreLbl.text) - long.Parse (storeItemPrice.text)).ToString();
				
				//Increase price fivefold
				storeItemPrice.text = (long.Parse (storeItemPrice.text) * 5).ToString();
				storeItemLV.text = (long.Parse (storeItemLV.text) + 1).ToString();
				storeItemWorth.text = (long.Parse (storeItemWorth.text) * 2).ToString();
				
				PlayerSaves.SetString("clickItemPrice", storeItemPrice.text);
				PlayerSaves.SetString("clickItemLV", storeItemLV.text);
				PlayerSaves.SetString("clickItemWorth", storeItemWorth.text);
				PlayerSaves.SetString("score", scoreLbl.text);
			}

	}
	
	/// <summary>
	/// Divides before multiplying, so Percent(250, 10) is 2 * 10 = 20, and any full below 100 gives
	/// 0.
	/// </summary>
	long Percent(long full, long percent) {
		return full/100*percent;
	}
}
