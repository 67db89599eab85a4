using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test starts from an empty scene and no saves file; the tests of one class run one at a time
public class GameTests {

	public GameTests () {
		File.Delete (PlayerPrefs.path);
		Restart ();
	}

	/// <summary>
	/// Engine.Clear drops objects, tasks, clock and sign-in but not the saves file; Run (0) plays
	/// no frame and only starts the scripts.
	/// </summary>
	static void Restart () {
		Engine.Clear ();
		Example.BuildScene ();
		Engine.Run (0);
	}

	/// <summary>
	/// Find skips missing and inactive objects, so clicking one of those throws
	/// NullReferenceException.
	/// </summary>
	static void Click (string name) {
		GameObject.Find (name).SendMessage ("OnClick");
	}

	static UILabel Label (string name) {
		return GameObject.Find (name).GetComponent<UILabel> ();
	}

	/// <summary>
	/// Reads the label, not the save, so the score in play counts even before it is saved.
	/// </summary>
	static long Score () {
		return long.Parse (Label ("score").text);
	}

	static string ClickValue () {
		return GameObject.Find ("Clicker").GetComponent<GlobalVariables> ().clickValue;
	}

	[Fact]
	public void FirstStartSavesDefaultsAndALaterStartLoadsTheSaves () {
		Assert.Equal ("1", PlayerSaves.GetString ("clickValue"));
		Assert.Equal ("1", PlayerSaves.GetString ("ps"));
		Assert.Equal ("0", PlayerSaves.GetString ("score"));
		Assert.False (PlayerSaves.GetBool ("hasPlayed"));
		// The tests that rely on saved state also run 15 s before restarting.
		Engine.Run (15);
		Assert.True (PlayerSaves.GetBool ("hasPlayed"));

		PlayerSaves.SetString ("score", "500");
		PlayerSaves.SetString ("ps", "3");
		PlayerSaves.SetString ("clickValue", "7");
		Restart ();
		// The saved 500 comes back as 501 after Restart, as 691 expects too.
		Assert.Equal (501, Score ());
		Assert.Equal ("3", Label ("ps").text);
		Assert.Equal ("7", ClickValue ());
	}

	[Fact]
	public void ScoreGrowsByPsASecond () {
		long score = Score ();
		Engine.Run (10);
		Assert.Equal (score + 10, Score ());
	}

	[Fact]
	public void ScoreAndPsAreSavedAndReportedEveryThirtySeconds () {
		Assert.True (Social.localUser.authenticated);
		// 29.5 s, that is 1475 frames, is still short of the save; the next second passes 30 s.
		// Whether that second's point lands in the save leaves 30 or 31.
		Engine.Run (29.5f);
		Assert.Equal ("0", PlayerSaves.GetString ("score"));
		Engine.Run (1);
		Assert.InRange (PlayerSaves.GetLong ("score"), 30, 31);
		Assert.Equal (PlayerSaves.GetLong ("score"), Social.scores["YOUR_SCORE_LEADERBOARD_ID"]);
		Assert.Equal (1, Social.scores["YOUR_PER_SECOND_LEADERBOARD_ID"]);

		// Debug.Log writes to Console.Out, so redirecting it catches the boards that the
		// leaderboard click prints.
		TextWriter console = Console.Out;
		StringWriter shown = new StringWriter ();
		Console.SetOut (shown);
		Click ("Leaderboard");
		Console.SetOut (console);
		Assert.Contains ("YOUR_SCORE_LEADERBOARD_ID: " + PlayerSaves.GetString ("score"), shown.ToString ());
	}

	[Fact]
	public void AClickAddsTheClickValueWithARisingLabelAParticleAndCash () {
		long score = Score ();
		Click ("Clicker");
		Assert.Equal (score + 1, Score ());
		GameObject point = GameObject.Find ("points");
		Assert.Equal ("+1", point.GetComponent<UILabel> ().text);
		float y = point.transform.position.y;
		Engine.Run (0.5f);
		Assert.True (point.transform.position.y > y);
		Engine.Run (0.2f);
		Assert.Null (GameObject.Find ("points"));
		Assert.Equal (1, GameObject.Find ("particle").GetComponent<ParticleSystem> ().particleCount);
		// One click adds 0.001 to the bar.
		Assert.Equal (0.001f, GameObject.Find ("cashrain").GetComponent<UIProgressBar> ().value);
	}

	[Fact]
	public void AFullCashBarEmptiesRainsCashAndSlidesThePopUpInAndOut () {
		UIProgressBar bar = GameObject.Find ("cashrain").GetComponent<UIProgressBar> ();
		Transform popUp = GameObject.Find ("pp").transform;
		float x = popUp.position.x;
		// 0.9995 plus a click's 0.001 passes 1, which the test expects to empty the bar and show
		// 20 in the pop-up.
		bar.value = 0.9995f;
		Click ("Clicker");
		Assert.Equal (0f, bar.value);
		Assert.Equal ("20", Label ("pplbl").text);
		Engine.Run (4.5f);
		// Compared to 3 decimals: the pop-up is expected 0.4 left at 4.5 s and back by 6 s.
		Assert.Equal (x - 0.4f, popUp.position.x, 3);
		Assert.Equal (5, Engine.objects.FindAll (go => go.name == "cash" && go.activeSelf).Count);
		Engine.Run (1.5f);
		Assert.Equal (x, popUp.position.x, 3);

		// With 0.02 the pop-up is expected to be at rest after 3 s.
		GameObject.Find ("pp").GetComponent<PopUp> ().ShowPopUp ("20", 0.02f);
		Engine.Run (3);
		x = popUp.position.x;
		Engine.Run (1);
		Assert.Equal (x, popUp.position.x);
	}

	[Fact]
	public void AClickUpgradeIsPaidAndRaisesClickValuePriceLevelAndWorth () {
		long score = Score ();
		Click ("clickItem");
		Assert.Equal (score, Score ());
		Assert.Equal ("1", ClickValue ());
		Assert.Equal ("100", Label ("storeItemPrice").text);

		// Score is read from this label, so writing it sets the funds: 150 - 100 leaves 50.
		Label ("score").text = "150";
		Click ("clickItem");
		Assert.Equal (50, Score ());
		Assert.Equal ("2", ClickValue ());
		Engine.Run (15);
		Restart ();
		Assert.Equal ("2", ClickValue ());
		Assert.Equal ("500", Label ("storeItemPrice").text);
		Assert.Equal ("2", Label ("storeItemLV").text);
		Assert.Equal ("4", Label ("storeItemWorth").text);
	}

	[Fact]
	public void OneChestADayOpensAllThreeAndPaysThePickedOne () {
		Engine.Run (15);
		for (int i = 1; i <= 3; i++) {
			// Clearing lastChest and restarting gives a fresh chest for each of the three picks.
			PlayerSaves.SetString ("lastChest", "");
			Restart ();
			long score = Score ();
			Click ("chest" + i);
			string[] amounts = new string[3];
			for (int j = 1; j <= 3; j++) {
				Assert.Equal ("chestOpen", GameObject.Find ("chest" + j).GetComponent<UISprite> ().spriteName);
				amounts[j - 1] = GameObject.FindGameObjectWithTag ("lbl" + j).GetComponent<UILabel> ().text;
			}
			Assert.Equal (score + long.Parse (amounts[i - 1]), Score ());
			Array.Sort (amounts);
			// String sort puts "150" before "50", so the amounts are 10, 50 and 150 in some order.
			Assert.Equal (new string[] { "10", "150", "50" }, amounts);
		}
		long picked = Score ();
		// A second pick the same day pays nothing.
		Click ("chest1");
		Assert.Equal (picked, Score ());

		Restart ();
		Assert.Equal ("COME BACK TOMORROW!", Label ("t").text);
		long restarted = Score ();
		Assert.Equal (picked + 1, restarted);
		Click ("chest2");
		Assert.Equal (restarted, Score ());
	}

	[Fact]
	public void MysterySlotSellsStepsAndIsUnlockedAfterStepTwenty () {
		// The spot where BuildScene parks Mystery and Choose.
		Vector3 hidden = new Vector3 (40, 40, 0);
		Vector3 clicker = GameObject.Find ("Clicker").transform.position;
		Engine.Run (15);
		Click ("MysterySlot");
		Assert.Equal (clicker, GameObject.Find ("Mystery").transform.position);
		Click ("Cancel");
		Assert.Equal (hidden, GameObject.Find ("Mystery").transform.position);

		long score = Score ();
		// Too few points: nothing is paid and Buy is expected at (30, 30, 0).
		Click ("Buy");
		Assert.Equal (score, Score ());
		Assert.Equal (new Vector3 (30, 30, 0), GameObject.Find ("Buy").transform.position);
		Label ("score").text = "9000000";
		Click ("Buy");
		Assert.Equal (0, Score ());
		Assert.Equal (2, PlayerSaves.GetInt ("mysteryStep"));
		Engine.Run (1);
		Assert.Equal ("18000000", Label ("cost").text);

		// From step 20, one more purchase is expected to unlock the slot, so a later click shows
		// Choose instead of Mystery.
		PlayerSaves.SetInt ("mysteryStep", 20);
		Label ("score").text = "180000000";
		Click ("Buy");
		Assert.Equal (0, Score ());
		Restart ();
		Assert.Equal ("slot", GameObject.Find ("MysterySlot").GetComponent<UISprite> ().spriteName);
		Assert.Equal (21, PlayerSaves.GetInt ("mysteryStep"));
		Click ("MysterySlot");
		Assert.Equal (hidden, GameObject.Find ("Mystery").transform.position);
		Assert.Equal (clicker, GameObject.Find ("Choose").transform.position);
		Click ("Choose");
		Assert.Equal (hidden, GameObject.Find ("Choose").transform.position);
	}

	[Fact]
	public void APowerUpIsAppliedOnceAndOnlyWhenPaid () {
		long score = Score ();
		Click ("doublecoin");
		Assert.Equal (score, Score ());
		IABAndroidManager.RaisePurchaseSucceeded ("doublecoin");
		Assert.Equal (score * 2, Score ());
		IABAndroidManager.RaisePurchaseSucceeded ("coinblast");
		Assert.Equal (score * 2 + 1000000, Score ());
		IABAndroidManager.RaisePurchaseSucceeded ("doubleearning");
		Assert.Equal ("2", Label ("ps").text);
		IABAndroidManager.RaisePurchaseSucceeded ("removeads");
		Assert.True (PlayerSaves.GetBool ("adfree"));
	}
}
