/*
 * Buy button for the mystery steps. Each purchase costs the saved step times 9,000,000 coins,
 * deducts and saves the score, and advances the step. The purchase at step 20 also sets the saved
 * mystery flag and switches the mystery sprite to slot. Every instance refreshes the cost label
 * once a second.
 */
using UnityEngine;

public class MysteryBtn : MonoBehaviour {

	int step;
	UILabel score;
	// Use this for initialization
	void Start () {
		if (name == "Buy") {

			if(!PlayerSaves.GetBool ("hasPlayedUpdate1")) {
				
				PlayerSaves.SetInt("mysteryStep", 1);
				
			}

			score = GameObject.FindGameObjectWithTag ("score").GetComponent<UILabel> ();

		}
		InvokeRepeating ("Set" , 1f , 1f);
	}

	void OnClick() {
		
		if (name != "Buy") {
			return;
		}
		step = PlayerSaves.GetInt ("mysteryStep");

		if (step == 20) {
					
					// The cost uses int arithmetic: step 20 costs 180,000,000, and any step above
					// 238 exceeds the int range and wraps.
					if (long.Parse (score.text) >= step*1000000*9) {
						
						score.text = (long.Parse (score.text) - step*1000000*9).ToString ();
						
						PlayerSaves.SetInt ("mysteryStep", step + 1);
						PlayerSaves.SetString ("score", score.text);
						
						PlayerSaves.SetInt ("mystery", 1);
						
						GameObject.FindGameObjectWithTag ("mystery").GetComponent<UISprite> ().spriteName = "slot";
						
					} else {
						
						Hide ();
						
					}
					
		}else {
			
			if (long.Parse (score.text) >= step*1000000*9) {
				
				score.text = (long.Parse (score.text) - step*1000000*9).ToString ();
				
				PlayerSaves.SetInt ("mysteryStep", step + 1);
				PlayerSaves.SetString ("score", score.text);
				
			} else {
				
				Hide ();
				
			}
				}
	}

	void Hide() {
		transform.position = new Vector3 (30, 30, 0);
	}

	void Set() {
		GameObject.Find ("cost").GetComponent<UILabel> ().text = (PlayerSaves.GetInt ("mysteryStep") * 1000000*9).ToString ();
	}
}
