/*
 * Starts a session. It seeds first-run saves, loads the score, per-second rate and click value
 * into the labels and shared state, and runs a coroutine that grows the score. Every 30 seconds it
 * saves and reports the score and rate.
 */
using UnityEngine;
using System.Collections;
using GooglePlayGames;

public class MainScript : MonoBehaviour {
	// Use this for initialization
	float time= 1f;
	UILabel scorelbl;
	UILabel pslbl;
	GlobalVariables global;
	long score, ps;
	void Start () {
		global = GameObject.FindGameObjectWithTag ("click").GetComponent<GlobalVariables>();
		if (!PlayerSaves.GetBool ("hasPlayed")) {

			PlayerSaves.SetString("clickValue", "1");
			PlayerSaves.SetString("ps", "1");
			PlayerSaves.SetString("score", "0");
			PlayerSaves.SetInt("mystery", 0);

			// hasPlayed is set only 15 seconds later, so quitting sooner makes the next launch
			// seed the defaults again.
			Invoke("Set", 15f);

		}

		global.clickValue = PlayerSaves.GetString ("clickValue");
		GameObject.FindGameObjectWithTag ("click").GetComponent<GlobalVariables>().clickValue = PlayerSaves.GetString ("clickValue");

		scorelbl = GameObject.FindGameObjectWithTag ("score").GetComponent<UILabel> ();
		pslbl = GameObject.FindGameObjectWithTag ("ps").GetComponent<UILabel> ();
		
		scorelbl.text = PlayerSaves.GetString ("score");
		pslbl.text = PlayerSaves.GetString ("ps");
		StartCoroutine (PerSec ());

		InvokeRepeating ("SaveCoins", 30f, 30f);

	}
	
	// Update is called once per frame
	void Update () {

	}
	
	
	
	/// <summary>
	/// Rereads both labels on each tick, so writes from other scripts are picked up. Below a rate
	/// of 100 it adds 1 every 1/ps seconds (ps 4 gives 0.25 s). From 100 up it adds ps/50 every
	/// 0.02 s, so ps 500 adds 10, fifty times a second. At ps 0 or below, the score is unchanged
	/// and the last delay is reused.
	/// </summary>
	IEnumerator PerSec() {
		while (true) {
			
			score = long.Parse(scorelbl.text);
			ps = long.Parse(pslbl.text);

			if(ps > 0)  {
				
				if(ps < 100) {
					
					time = 1f/ps;
					score++;
					
				} else {
					time = 0.02f;
					ps = ps/50;
					score += ps;
					
				}
				
			}
			scorelbl.text = score.ToString();
			yield return new WaitForSeconds (time);
		}
		
	}
	
	void SaveCoins() {
		Social.ReportScore (long.Parse(pslbl.text), "YOUR_PER_SECOND_LEADERBOARD_ID", (bool success) => {
			// do nothing
					});
		Social.ReportScore (long.Parse(scorelbl.text), "YOUR_SCORE_LEADERBOARD_ID", (bool success) => {
			// do nothing
					});
		PlayerSaves.SetString ("ps", pslbl.text);
		PlayerSaves.SetString ("score", scorelbl.text);
	}

	void SetScore() {
	}

	static private System.Action<bool> fo;
	static private System.Action<bool> fp;

	public static void PerformPurchase(string sku)
	{
	}

	void Set() {
		PlayerSaves.SetBool ("hasPlayed", true);
		PlayerSaves.SetBool ("hasPlayedUpdate1", true);
	}

	void AndroidPurchaseSucceeded(string sku) {
		scorelbl.text = sku;
	}
}
