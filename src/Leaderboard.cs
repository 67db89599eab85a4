using UnityEngine;

public class Leaderboard : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Activate before authenticating so that Social calls go to Google Play Games.
		GooglePlayGames.PlayGamesPlatform.Activate();
		Social.localUser.Authenticate ((bool success) => {
		});
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	static private System.Action<bool> fm;
	
	void OnClick()
	{
		Social.ShowLeaderboardUI();
	}
}
