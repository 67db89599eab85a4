/*
 * Shared state on the click-tagged object: click value text, plus popup and chest flags.
 */
using UnityEngine;

public class GlobalVariables : MonoBehaviour {

	public string clickValue;
	public bool is10 = false;
	public bool showingPopUp = false;
	public bool canChest;

}
