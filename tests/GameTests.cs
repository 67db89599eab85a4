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

	static void Restart () {
		Engine.Clear ();
		Example.BuildScene ();
		Engine.Run (0);
	}

	static void Click (string name) {
		GameObject.Find (name).SendMessage ("OnClick");
	}

	static UILabel Label (string name) {
		return GameObject.Find (name).GetComponent<UILabel> ();
	}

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
		Engine.Run (15);
		Assert.True (PlayerSaves.GetBool ("hasPlayed"));

		PlayerSaves.SetString ("score", "500");
		PlayerSaves.SetString ("ps", "3");
		PlayerSaves.SetString ("clickValue", "7");
		Restart ();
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
		Engine.Run (29.5f);
		Assert.Equal ("0", PlayerSaves.GetString ("score"));
		Engine.Run (1);
		Assert.InRange (PlayerSaves.GetLong ("score"), 30, 31);
		Assert.Equal (PlayerSaves.GetLong ("score"), Social.scores["YOUR_SCORE_LEADERBOARD_ID"]);
		Assert.Equal (1, Social.scores["YOUR_PER_SECOND_LEADERBOARD_ID"]);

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
		Assert.Equal (0.001f, GameObject.Find ("cashrain").GetComponent<UIProgressBar> ().value);
	}

	[Fact]
	public void AFullCashBarEmptiesRainsCashAndSlidesThePopUpInAndOut () {
		UIProgressBar bar = GameObject.Find ("cashrain").GetComponent<UIProgressBar> ();
		Transform popUp = GameObject.Find ("pp").transform;
		float x = popUp.position.x;
		bar.value = 0.9995f;
		Click ("Clicker");
		Assert.Equal (0f, bar.value);
		Assert.Equal ("20", Label ("pplbl").text);
		Engine.Run (4.5f);
		Assert.Equal (x - 0.4f, popUp.position.x, 3);
		Assert.Equal (5, Engine.objects.FindAll (go => go.name == "cash" && go.activeSelf).Count);
		Engine.Run (1.5f);
		Assert.Equal (x, popUp.position.x, 3);
	}

	[Fact]
	public void AClickUpgradeIsPaidAndRaisesClickValuePriceLevelAndWorth () {
		long score = Score ();
		Click ("clickItem");
		Assert.Equal (score, Score ());
		Assert.Equal ("1", ClickValue ());
		Assert.Equal ("100", Label ("storeItemPrice").text);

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
}
