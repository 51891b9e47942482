/*
 * Hides the IOS object and shows the google one, and opens achievements only when a player exists.
 */
using UnityEngine;

using SA.Common.Models;
using SA.Common.Pattern;


public class GameCenterConnect : MonoBehaviour {

	public GameObject IOS;
	public GameObject google;

	void Start () {
		IOS.SetActive (false);
		google.SetActive (true);
	}

	public void ConnectGameCenter()
	{
		if (UM_GameServiceManager.Instance.player != null) {
			UM_GameServiceManager.Instance.ShowAchievementsUI ();				
		}
	}
}
