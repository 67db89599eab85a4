/*
 * Floating "+click value" label. It starts at a random sideways offset of up to 0.2, rises each
 * frame with growing speed and destroys itself after 0.7 seconds.
 */
using UnityEngine;
using System.Collections;

public class MovePoint : MonoBehaviour {

	bool canMove = false;
	Vector3 startPos ;
	Random rnd = new Random ();
	float count = 0.003f;
	// Use this for initialization
	void Start () {

		startPos = transform.position;
		transform.position = new Vector3(startPos.x + Random.Range(-0.2f, 0.2f), transform.position.y, transform.position.z);
		GetComponent<UILabel> ().text = "+" + GameObject.FindGameObjectWithTag("click").GetComponent<GlobalVariables>().clickValue;

		StartCoroutine ("Move");
		Invoke ("Destroy", 0.7f);

	}
	
	// Update is called once per frame
	void Update () {

	}

	public void MoveMe() {

	}

	IEnumerator Move() {

		Debug.Log ("Moving initialize: " + name);
		while (true) {
			transform.position = new Vector3(transform.position.x, transform.position.y + count, transform.position.z);
			// The step grows by a twelfth each frame: 0.003, then 0.00325, then about 0.00352.
			count += count/12;
			yield return new WaitForSeconds (0);
		}

	}

	void Destroy() {
		Destroy (gameObject);
	}

}
