/*
 * Swaps between a signed-in and a signed-out button, and routes presses to the game service. Start
 * sets the buttons once. Update repeats the same check every half second so the display follows
 * connection changes. ConnectGameCenter connects when there is no player or the state is FAILED or
 * DISCONNECTED, and otherwise opens achievements.
 */
using UnityEngine;

using SA.Common.Models;
using SA.Common.Pattern;


public class GameCenter_Achievement : MonoBehaviour {

	public GameObject IOS;
	public GameObject google;
	public GameObject google_off;

	void Start () {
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
	}
	float tick = 0.0f;
	
	void Update()
	{
		tick += Time.deltaTime;
		if(tick >= 0.5f)
		{
			tick = 0.0f;

			// Each check starts from the off button. Only a present player in a state other than
			// FAILED or DISCONNECTED switches it to google.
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

	public void ConnectGameCenter()
	{
		if (UM_GameServiceManager.Instance.player != null) {
			if(UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.FAILED || UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.DISCONNECTED)
			{
				UM_GameServiceManager.Instance.Connect();
			}else {
				UM_GameServiceManager.Instance.ShowAchievementsUI ();				
			}
		}else {
			UM_GameServiceManager.Instance.Connect();
		}
	}
}
