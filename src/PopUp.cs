/*
 * Moves this object left 100 units per step for 100 steps, waiting the given time between steps.
 * count is never reset, so later calls on the same instance stop at once.
 */
using UnityEngine;
using System.Collections;

public class PopUp : MonoBehaviour {

	UILabel pplbl;
	int count = 0;
	static string pptext;
	static float pptime;

	// Use this for initialization
	void Start () {
		pplbl = GameObject.FindGameObjectWithTag ("pplbl").GetComponent<UILabel> ();
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void ShowPopUp(string text, float time) {

		pptext = text;
		pptime = time;

		StartCoroutine ("Show");
	}

	IEnumerator Show () {
		
		while (count < 100) {
			transform.position = new Vector3(transform.position.x - 100, transform.position.y, transform.position.z);
			count++;
			yield return new WaitForSeconds(pptime);
		}
	}
}
