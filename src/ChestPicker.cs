/*
 * Runs a once-a-day pick among three chests. The clicked chest opens all three, shows a reward of
 * 10, 50 or 150 times the click value on itself, and shows the other two amounts on the other
 * chests. Only its own amount is added to the score. All chest instances share the canChest flag
 * on the GlobalVariables component found by the click tag, but only the object named chest1 sets
 * that flag at Start, from the saved lastChest day stamp. A click claims the day by saving today's
 * stamp and clearing the flag before any reward is shown. The new score is saved at the end.
 */
using UnityEngine;

public class ChestPicker : MonoBehaviour {

	/// <summary>
	/// Shared with the other chests and scripts. canChest and clickValue are read from here on
	/// every click.
	/// </summary>
	GlobalVariables global;
	/// <summary>
	/// Score label found by the score tag. Its text is the running total as a whole-number string.
	/// </summary>
	UILabel scorelbl;
	// Use this for initialization
	void Start () {
		scorelbl = GameObject.FindGameObjectWithTag ("score").GetComponent<UILabel> ();
		global = GameObject.FindGameObjectWithTag ("click").GetComponent<GlobalVariables> ();

		// Only chest1 decides availability, so the flag is set once per scene however many chests
		// exist. chest2 and chest3 rely on it.
		if (name == "chest1") {

			// Until the hasPlayedUpdate1 flag has been saved as true, the stored day stamp is
			// cleared. The compare below then cannot match, so a chest is offered.
			if (!PlayerSaves.GetBool ("hasPlayedUpdate1")) {

				PlayerSaves.SetString ("lastChest", "");
				
			}
			
			// The stamp is the four-digit year followed by the month and day padded to two digits,
			// so month 3 day 5 ends in 0305. OnClick writes the same format, so a plain string
			// match means a chest was already opened today.
			if (PlayerSaves.GetString ("lastChest") == System.DateTime.Today.Year.ToString () + System.DateTime.Today.Month.ToString ("00") + System.DateTime.Today.Day.ToString ("00")) {
				
				global.canChest = false;
				
				// The label named t gets the same message that OnClick writes after a pick.
				GameObject.Find ("t").GetComponent<UILabel> ().text = "COME BACK TOMORROW!";
				
			} else {
				
				global.canChest = true;
				
			}
		}
	}
	
	/// <summary>
	/// The three name branches below differ only in which other chests and which tagged labels they
	/// fill.
	/// </summary>
	void OnClick() {
	
		// Cleared on the first pick, so later clicks on any chest do nothing until a Start of
		// chest1 finds a different day stamp.
		if (global.canChest) {
		
			// Claims the day before the reward is worked out. Reopening the scene on the same day
			// then makes chest1's Start disable the chests.
			PlayerSaves.SetString ("lastChest", System.DateTime.Today.Year.ToString () + System.DateTime.Today.Month.ToString ("00") + System.DateTime.Today.Day.ToString ("00"));
			
			global.canChest = false;
			
			// The int overload of Random.Range excludes its max, so rand is 1, 2 or 3. These whole
			// numbers compare exactly against the float in the checks below.
			float rand = Random.Range (1, 4);
			GameObject.Find ("t").GetComponent<UILabel> ().text = "COME BACK TOMORROW!";
			
			if (name == "chest1") {
				
				GetComponent<UISprite> ().spriteName = "chestOpen";
				GameObject.Find ("chest2").GetComponent<UISprite> ().spriteName = "chestOpen";
				GameObject.Find ("chest3").GetComponent<UISprite> ().spriteName = "chestOpen";
				
				if(rand == 1) {
					
					// Worked case: clickValue "4" and rand 1 give this chest 40 and the other two
					// 200 and 600.
					transform.FindChild("Label").GetComponent<UILabel>().text = (long.Parse(global.clickValue)*10).ToString();
					
					// Random.Range(1,3) yields 1 or 2. It decides which of the two other labels
					// gets which remaining amount, so each multiplier appears exactly once across
					// the three chests.
					if(Random.Range(1,3) == 1) {
						
						GameObject.FindGameObjectWithTag ("lbl2").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*50).ToString();
						GameObject.FindGameObjectWithTag ("lbl3").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*150).ToString();
						
					} else {
						
						GameObject.FindGameObjectWithTag ("lbl2").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*150).ToString();
						GameObject.FindGameObjectWithTag ("lbl3").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*50).ToString();
						
					}
					// The reward is read back from this chest's own label and added. A score of
					// 1000 with 40 shown becomes 1040. long.Parse throws if either text is not a
					// plain integer.
					scorelbl.text = (long.Parse(scorelbl.text) + long.Parse(transform.FindChild("Label").GetComponent<UILabel>().text)).ToString();
				}
				
				// rand 2 gives this chest 50 times the click value, leaving 10 and 150 for the
				// others.
				if(rand == 2) {
					
					transform.FindChild("Label").GetComponent<UILabel>().text = (long.Parse(global.clickValue)*50).ToString();
					
					if(Random.Range(1,3) == 1) {
						
						GameObject.FindGameObjectWithTag ("lbl2").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*10).ToString();
						GameObject.FindGameObjectWithTag ("lbl3").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*150).ToString();
						
					} else {
						
						GameObject.FindGameObjectWithTag ("lbl2").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*150).ToString();
						GameObject.FindGameObjectWithTag ("lbl3").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*10).ToString();
						
					}
					scorelbl.text = (long.Parse(scorelbl.text) + long.Parse(transform.FindChild("Label").GetComponent<UILabel>().text)).ToString();
				}
				
				// rand 3 gives this chest the largest amount, 150 times; the others show 50 and
				// 10.
				if(rand == 3) {
					
					transform.FindChild("Label").GetComponent<UILabel>().text = (long.Parse(global.clickValue)*150).ToString();
					
					if(Random.Range(1,3) == 1) {
						
						GameObject.FindGameObjectWithTag ("lbl2").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*50).ToString();
						GameObject.FindGameObjectWithTag ("lbl3").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*10).ToString();
						
					} else {
						
						GameObject.FindGameObjectWithTag ("lbl2").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*10).ToString();
						GameObject.FindGameObjectWithTag ("lbl3").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*50).ToString();
						
					}
					scorelbl.text = (long.Parse(scorelbl.text) + long.Parse(transform.FindChild("Label").GetComponent<UILabel>().text)).ToString();
				}
				
			}
			
			// Same steps as chest1, with the other amounts going to the labels tagged lbl1 and
			// lbl3.
			if (name == "chest2") {
				
				GetComponent<UISprite> ().spriteName = "chestOpen";
				GameObject.Find ("chest1").GetComponent<UISprite> ().spriteName = "chestOpen";
				GameObject.Find ("chest3").GetComponent<UISprite> ().spriteName = "chestOpen";
				
				if(rand == 1) {
					
					transform.FindChild("Label").GetComponent<UILabel>().text = (long.Parse(global.clickValue)*10).ToString();
					
					if(Random.Range(1,3) == 1) {
						
						GameObject.FindGameObjectWithTag ("lbl1").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*50).ToString();
						GameObject.FindGameObjectWithTag ("lbl3").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*150).ToString();
						
					} else {
						
						GameObject.FindGameObjectWithTag ("lbl1").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*150).ToString();
						GameObject.FindGameObjectWithTag ("lbl3").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*50).ToString();
						
					}
					scorelbl.text = (long.Parse(scorelbl.text) + long.Parse(transform.FindChild("Label").GetComponent<UILabel>().text)).ToString();
				}
				
				if(rand == 2) {
					
					transform.FindChild("Label").GetComponent<UILabel>().text = (long.Parse(global.clickValue)*50).ToString();
					
					if(Random.Range(1,3) == 1) {
						
						GameObject.FindGameObjectWithTag ("lbl1").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*10).ToString();
						GameObject.FindGameObjectWithTag ("lbl3").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*150).ToString();
						
					} else {
						
						GameObject.FindGameObjectWithTag ("lbl1").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*150).ToString();
						GameObject.FindGameObjectWithTag ("lbl3").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*10).ToString();
						
					}
					scorelbl.text = (long.Parse(scorelbl.text) + long.Parse(transform.FindChild("Label").GetComponent<UILabel>().text)).ToString();
				}
				
				if(rand == 3) {
					
					transform.FindChild("Label").GetComponent<UILabel>().text = (long.Parse(global.clickValue)*150).ToString();
					
					if(Random.Range(1,3) == 1) {
						
						GameObject.FindGameObjectWithTag ("lbl1").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*50).ToString();
						GameObject.FindGameObjectWithTag ("lbl3").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*10).ToString();
						
					} else {
						
						GameObject.FindGameObjectWithTag ("lbl1").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*10).ToString();
						GameObject.FindGameObjectWithTag ("lbl3").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*50).ToString();
						
					}
					scorelbl.text = (long.Parse(scorelbl.text) + long.Parse(transform.FindChild("Label").GetComponent<UILabel>().text)).ToString();
				}
				
			}
			
			// Same steps again, filling the labels tagged lbl2 and lbl1.
			if (name == "chest3") {
				
				GetComponent<UISprite> ().spriteName = "chestOpen";
				GameObject.Find ("chest2").GetComponent<UISprite> ().spriteName = "chestOpen";
				GameObject.Find ("chest1").GetComponent<UISprite> ().spriteName = "chestOpen";
				
				if(rand == 1) {
					
					transform.FindChild("Label").GetComponent<UILabel>().text = (long.Parse(global.clickValue)*10).ToString();
					
					if(Random.Range(1,3) == 1) {
						
						GameObject.FindGameObjectWithTag ("lbl2").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*50).ToString();
						GameObject.FindGameObjectWithTag ("lbl1").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*150).ToString();
						
					} else {
						
						GameObject.FindGameObjectWithTag ("lbl2").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*150).ToString();
						GameObject.FindGameObjectWithTag ("lbl1").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*50).ToString();
						
					}
					scorelbl.text = (long.Parse(scorelbl.text) + long.Parse(transform.FindChild("Label").GetComponent<UILabel>().text)).ToString();
				}
				
				if(rand == 2) {
					
					transform.FindChild("Label").GetComponent<UILabel>().text = (long.Parse(global.clickValue)*50).ToString();
					
					if(Random.Range(1,3) == 1) {
						
						GameObject.FindGameObjectWithTag ("lbl2").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*10).ToString();
						GameObject.FindGameObjectWithTag ("lbl1").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*150).ToString();
						
					} else {
						
						GameObject.FindGameObjectWithTag ("lbl2").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*150).ToString();
						GameObject.FindGameObjectWithTag ("lbl1").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*10).ToString();
						
					}
					scorelbl.text = (long.Parse(scorelbl.text) + long.Parse(transform.FindChild("Label").GetComponent<UILabel>().text)).ToString();
				}
				
				if(rand == 3) {
					
					transform.FindChild("Label").GetComponent<UILabel>().text = (long.Parse(global.clickValue)*150).ToString();
					
					if(Random.Range(1,3) == 1) {
						
						GameObject.FindGameObjectWithTag ("lbl2").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*50).ToString();
						GameObject.FindGameObjectWithTag ("lbl1").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*10).ToString();
						
					} else {
						
						GameObject.FindGameObjectWithTag ("lbl2").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*10).ToString();
						GameObject.FindGameObjectWithTag ("lbl1").GetComponent<UILabel> ().text = (long.Parse(global.clickValue)*50).ToString();
						
					}
					scorelbl.text = (long.Parse(scorelbl.text) + long.Parse(transform.FindChild("Label").GetComponent<UILabel>().text)).ToString();
				}
				
			}
			
			// Only the clicked chest's amount reached the score; the other labels are display
			// only. Saving here keeps the new total without waiting for MainScript's 30-second
			// save.
			PlayerSaves.SetString ("score", scorelbl.text);
		}

	}




}
