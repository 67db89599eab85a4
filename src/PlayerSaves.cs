/*
 * Wraps PlayerPrefs so that values of every type are stored as text and parsed back on read. The
 * numeric getters throw if the stored text does not parse.
 */
using UnityEngine;

public class PlayerSaves : MonoBehaviour {

	public static void SetInt (string key , int value){
		PlayerPrefs.SetString (key , value.ToString ());
	}

	public static int GetInt (string key){
		return int.Parse( PlayerPrefs.GetString (key));
	}

	public static void SetLong (string key , long value){
		PlayerPrefs.SetString (key , value.ToString ());
	}
	
	public static long GetLong (string key){
		return long.Parse( PlayerPrefs.GetString (key));
	}

	public static void SetFloat (string key , float value){
		PlayerPrefs.SetString (key , value.ToString ());
	}
	
	public static float GetFloat (string key){
		return float.Parse( PlayerPrefs.GetString (key));
	}
	
	public static void SetString (string key , string value){
		PlayerPrefs.SetString (key , value.ToString ());
	}
	
	public static string GetString (string key){
		return PlayerPrefs.GetString (key);
	}

	public static void SetBool (string key , bool value){
		PlayerPrefs.SetString (key , value.ToString ());
	}
	
	public static bool GetBool (string key){
		// bool.ToString writes "True" or "False", so only a stored "True" reads as true; any other
		// text gives false.
		if (PlayerPrefs.GetString (key) == "True") {
						return true;
				} else {
						return false;
				}
	}
}
