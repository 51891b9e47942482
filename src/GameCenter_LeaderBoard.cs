/*
 * Does the same button swapping as the achievements button, plus a score submission. Start loads
 * the saved "Score" into Common.playerScore and score, sets the buttons, and submits score to
 * "YOUR_LEADERBOARD_ID" when a player exists. Update rechecks the connection every half second.
 * ConnectGameCenter either connects or opens that leaderboard.
 */
using UnityEngine;

using SA.Common.Models;
using SA.Common.Pattern;
using CodeStage.AntiCheat.ObscuredTypes;

public class GameCenter_LeaderBoard : MonoBehaviour {

	public GameObject IOS;
	public GameObject google;
	public GameObject google_off;

	void Start () {
        Common.playerScore = ObscuredPrefs.GetInt("Score");
        // The stored score is submitted as it is.
        score = Common.playerScore;

		tick = 0.0f;
		IOS.SetActive (false);
		google_off.SetActive (true);
		google.SetActive (false);
		if (UM_GameServiceManager.Instance.player != null) {
			if(UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.FAILED || UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.DISCONNECTED)
			{
				
			}else {
				google_off.SetActive (false);
				google.SetActive (true);
			}
		}
        // The score is submitted only here, once, and only if a player exists at start. Signing in
        // later through ConnectGameCenter does not submit from this component.
        if (UM_GameServiceManager.Instance.player != null)
        {
            UM_GameServiceManager.Instance.SubmitScore("YOUR_LEADERBOARD_ID", score);
        }
    }

	float tick = 0.0f;
	
	void Update()
	{
		tick += Time.deltaTime;
		// The timer counts scaled deltaTime, so a timeScale of 0 stops the button refresh.
		if(tick >= 0.5f)
		{
			tick = 0.0f;

			google_off.SetActive (true);
			google.SetActive (false);
			if (UM_GameServiceManager.Instance.player != null) {
				if(UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.FAILED || UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.DISCONNECTED)
				{
					
				}else {
					google_off.SetActive (false);
					google.SetActive (true);
				}
			}
		}
	}

    public int score;

    public void ConnectGameCenter()
	{
		if (UM_GameServiceManager.Instance.player != null) {
			if(UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.FAILED || UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.DISCONNECTED)
			{
				UM_GameServiceManager.Instance.Connect();
			}else {
				UM_GameServiceManager.Instance.ShowLeaderBoardUI("YOUR_LEADERBOARD_ID");
			}
		}else {
			UM_GameServiceManager.Instance.Connect();
		}
	}
}
