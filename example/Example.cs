// The engine's part for the scripts in src/: builds the scene that they look up and starts it, then reads
// commands from standard input: click NAME, wait SECONDS, show.
using System;
using UnityEngine;

public class Example {

	/// <summary>
	/// Only creates objects and components; no Start runs here, since StartAll is reached only
	/// through Engine.Run or NGUITools.AddChild, so all objects exist before any script looks one
	/// up.
	/// </summary>
	public static void BuildScene () {
		GameObject clicker = Add ("Clicker", "click", null);
		clicker.AddComponent<GlobalVariables> ();
		clicker.AddComponent<MainScript> ();
		Clicker clickerScript = clicker.AddComponent<Clicker> ();
		Label (Add ("score", "score", null), "0");
		Label (Add ("ps", "ps", null), "1");
		GameObject pp = Add ("pp", "pp", null);
		pp.AddComponent<PopUp> ();
		Label (Add ("pplbl", "pplbl", pp), "");
		Add ("particle", "particle", null).AddComponent<ParticleSystem> ();
		Add ("pParticle", "pParticle", null).AddComponent<ParticleSystem> ();
		Add ("cashrain", "cashrain", null).AddComponent<UIProgressBar> ();

		// Left inactive below, so StartAll never starts their scripts and Find and Show skip them,
		// while the Clicker fields still reach them.
		clickerScript.points = Add ("points", null, null);
		Label (clickerScript.points, "");
		clickerScript.points.AddComponent<MovePoint> ();
		clickerScript.points.SetActive (false);
		clickerScript.cash = Add ("cash", null, null);
		Sprite (clickerScript.cash, "cash");
		clickerScript.cash.SetActive (false);

		GameObject clickItem = Add ("clickItem", null, null);
		clickItem.AddComponent<ClickValue> ();
		Label (Add ("storeItemPrice", null, clickItem), "100");
		Label (Add ("storeItemLV", null, clickItem), "1");
		Label (Add ("storeItemWorth", null, clickItem), "2");

		// Every chest's child is named Label, so only the tags lbl1 to lbl3 tell them apart.
		for (int i = 1; i <= 3; i++) {
			GameObject chest = Add ("chest" + i, null, null);
			Sprite (chest, "chest");
			chest.AddComponent<ChestPicker> ();
			Label (Add ("Label", "lbl" + i, chest), "");
		}
		Label (Add ("t", null, null), "PICK A CHEST");

		GameObject slot = Add ("MysterySlot", "mystery", null);
		Sprite (slot, "mystery");
		slot.AddComponent<Mystery> ();
		GameObject mystery = Add ("Mystery", null, null);
		// The spot the tests treat as hidden; the children below sit there too, as a child's
		// position adds its parent's.
		mystery.transform.position = new Vector3 (40, 40, 0);
		Add ("Buy", null, mystery).AddComponent<MysteryBtn> ();
		Add ("Cancel", null, mystery).AddComponent<Hide> ();
		Label (Add ("cost", null, mystery), "");
		GameObject choose = Add ("Choose", null, null);
		choose.transform.position = new Vector3 (40, 40, 0);
		choose.AddComponent<Hide> ();

		Add ("Leaderboard", null, null).AddComponent<Leaderboard> ();
		foreach (string product in new string[] { "removeads", "doublecoin", "doubleearning", "coinblast" })
			Add (product, null, null).AddComponent<PowerUpItem> ();
	}

	/// <summary>
	/// The constructor already adds the object to Engine.objects, so creation order is the order
	/// Find searches and Show prints.
	/// </summary>
	static GameObject Add (string name, string tag, GameObject parent) {
		GameObject go = new GameObject (name);
		go.tag = tag;
		go.transform.parent = parent == null ? null : parent.transform;
		return go;
	}

	static void Label (GameObject go, string text) {
		go.AddComponent<UILabel> ().text = text;
	}

	static void Sprite (GameObject go, string spriteName) {
		go.AddComponent<UISprite> ().spriteName = spriteName;
	}

	static void Main () {
		BuildScene ();
		// Plays no frame, as 0 / 0.02 rounds to 0, but still starts every active script.
		Engine.Run (0);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			// At most two parts, so a name with spaces stays whole; an empty line gives one empty
			// word and ends at the usage text.
			string[] words = line.Trim ().Split (new char[] { ' ' }, 2);
			GameObject target = words.Length == 2 ? GameObject.Find (words[1]) : null;
			float seconds;
			// wait 1.5 plays Math.Round (1.5 / 0.02) = 75 frames; click on a missing or inactive
			// name finds no target and gets the usage text.
			if (words[0] == "click" && target != null)
				target.SendMessage ("OnClick");
			else if (words[0] == "wait" && words.Length == 2 && float.TryParse (words[1], out seconds))
				Engine.Run (seconds);
			else if (words[0] == "show")
				Show ();
			else
				Console.WriteLine ("commands: click NAME, wait SECONDS, show");
		}
	}

	// A line an object: its name, its position, and its label's text or its sprite's name
	static void Show () {
		foreach (GameObject go in Engine.objects) {
			if (!go.activeSelf)
				continue;
			UILabel label = go.GetComponent<UILabel> ();
			UISprite sprite = go.GetComponent<UISprite> ();
			// A label's text wins over a sprite's name; positions print with two decimals.
			Console.WriteLine (go.name + " " + go.transform.position + " " + (label != null ? label.text : sprite != null ? sprite.spriteName : ""));
		}
	}
}
