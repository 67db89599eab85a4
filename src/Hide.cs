using UnityEngine;

public class Hide : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnClick() {
	
		// The Cancel button moves the Mystery panel to (40,40,0). Any other button with this
		// script moves itself there.
		if (name == "Cancel") {
			
			GameObject.Find("Mystery").transform.position = new Vector3(40,40,0);
		}
		else {
			
			transform.position = new Vector3(40,40,0);
		}
	}

}
