/*
 * A mystery slot that shows the slot image once the saved mystery flag is 1. Clicking it moves the
 * Mystery panel onto the click-tagged object, or the Choose panel once the slot has been bought.
 */
using UnityEngine;

public class Mystery : MonoBehaviour {
	
	int step;
	UILabel score;
	// Use this for initialization
	void Start () {

		if (PlayerSaves.GetInt ("mystery") == 1) {
			
			GetComponent<UISprite>().spriteName = "slot";
			
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnClick() {

		if (GetComponent<UISprite> ().spriteName == "mystery") {

			GameObject.Find ("Mystery").transform.position = GameObject.FindGameObjectWithTag ("click").transform.position;
		}
		else {
			
			GameObject.Find ("Choose").transform.position = GameObject.FindGameObjectWithTag("click").transform.position;
		}
	}
}
