/*
 * Turns each click on this object into coins: it spawns a floating points child, adds the shared
 * click value to the score and fills a progress bar. When the bar reaches 1, it resets and starts
 * a cash rain. The rain spawns five cash children one second apart and slides in a popup showing
 * twenty times the click value.
 */
using UnityEngine;
using System.Collections;

public class Clicker : MonoBehaviour {

	public GameObject points;
	public GameObject cash;
	UILabel score;
	UILabel scoreLbl;
	ParticleSystem p;
	ParticleSystem pp;
	UIProgressBar cashBar;
	int count = 0;
	Transform pp2;
	UILabel pplbl;
	int count2 = 0;

	GlobalVariables global;
	// Use this for initialization
	void Start () {
		pp2 = GameObject.FindGameObjectWithTag ("pp").GetComponent<Transform> ();
		pplbl = GameObject.FindGameObjectWithTag ("pplbl").GetComponent<UILabel> ();
		global = GameObject.FindGameObjectWithTag ("click").GetComponent<GlobalVariables>();
		score = GameObject.FindGameObjectWithTag("score").GetComponent<UILabel>();
		p = GameObject.FindGameObjectWithTag ("particle").GetComponent<ParticleSystem>();
		pp = GameObject.FindGameObjectWithTag ("pParticle").GetComponent<ParticleSystem>();
		cashBar = GameObject.FindGameObjectWithTag ("cashrain").GetComponent<UIProgressBar>();

	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnClick() {
		NGUITools.AddChild(gameObject, points);
		// The score and click value are both whole-number strings; long.Parse throws on anything
		// else.
		score.text = (long.Parse(score.text) + long.Parse(GameObject.FindGameObjectWithTag("click").GetComponent<GlobalVariables>().clickValue)).ToString ();
		p.Emit (1);
		cashBar.value += 0.001f;
		// Each click adds 0.001, and the rain starts only on a click where the value compares
		// equal to 1. Resetting first lets the bar refill while the rain runs.
		if (cashBar.value == 1)
		{
			cashBar.value = 0;
			StartCoroutine("LetItRain");
		}
	}
	

	
	IEnumerator LetItRain() {
		StartCoroutine(Show((long.Parse(global.clickValue) * 20).ToString(), 5f));
		NGUITools.AddChild(gameObject, cash);
		yield return new WaitForSeconds(1);
		NGUITools.AddChild(gameObject, cash);
		yield return new WaitForSeconds(1);
		NGUITools.AddChild(gameObject, cash);
		yield return new WaitForSeconds(1);
		NGUITools.AddChild(gameObject, cash);
		yield return new WaitForSeconds(1);
		NGUITools.AddChild(gameObject, cash);
		yield return new WaitForSeconds(1);
	}
	
	
	/// <summary>
	/// Slides the object tagged pp left 20 steps of 0.02 (0.4 units), one step per frame. It holds
	/// for time seconds, then slides back the same 0.4. showingPopUp stays true throughout.
	/// </summary>
	public IEnumerator Show(string text, float time) {
		
		count2 = 0;
		pplbl.text = text;
		global.showingPopUp = true;
		
		while (count2 < 20) {
			pp2.position = new Vector3(pp2.position.x - 0.02f, pp2.position.y, pp2.position.z);
			count2++;
			yield return new WaitForSeconds (0);
		}
		yield return new WaitForSeconds (time);
		count2 = 0;
		while (count2 < 20) {
			pp2.position = new Vector3(pp2.position.x + 0.02f, pp2.position.y, pp2.position.z);
			count2++;
			yield return new WaitForSeconds (0);
		}
		global.showingPopUp = false;
	}
}
