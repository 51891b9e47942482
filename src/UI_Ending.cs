/*
 * Shows a sequence of ending scenes one at a time, then returns to the main menu. Start hides
 * every scene and both buttons, clears the loading screen, and after two seconds shows the first
 * scene and the buttons. Each NextConversation call activates the next scene and blocks further
 * advances until DofastClick clears the lock. Once every scene has been shown, or the skip button
 * is pressed, NextScene plays the loading transition and loads the main menu asynchronously.
 */
using UnityEngine;
using System.Collections;

public class UI_Ending : MonoBehaviour
{
    private Animator loadScreen;

	public GameObject[] sceneNumber;
    /// <summary>
    /// Index of the next scene to show; it stops growing once it equals sceneNumber.Length.
    /// </summary>
    private int endingTextNumber;

	public UILabel skipText;

	public GameObject conversationButton;
	public GameObject skipButton;

	public GameObject loadOn;
	public GameObject loadOff;

	private bool buttonOnCheck;
	private bool dontFastClick;
	/// <summary>
	/// Set on the first NextScene run, so later advance or skip presses cannot start a second load.
	/// </summary>
	private bool buttonTwice;

	void Start()
	{
        if (GameObject.Find("MasterAudio") != null)
        {
            DarkTonic.MasterAudio.MasterAudio.StartPlaylist("Ending");
        }

        conversationButton.SetActive(false);
        skipButton.SetActive(false);

        if (Common.Option_ControllerType == ControllerSetting.XBOXPAD)
        {
            skipText.text = Localization.Get("SkipPad");
        }
        else
        {
            skipText.text = Localization.Get("SkipButton");
        }

        for (int i = 0; i < sceneNumber.Length; i++)
		{
            sceneNumber[i].SetActive(false);
        }

		if (Common.Option_VR == NonVRSetting.NONE) 
		{
			
			if (GameObject.Find ("Loading") != null) 
			{
				loadScreen = GameObject.Find ("Loading").GetComponent<Animator> ();
				StartCoroutine ("LoadScreenDisappear");
			}
		} 
		else 
		{
			loadOff.SetActive (false);
			loadOn.SetActive (true);
		}
		Common.loadingState = false;


		// Both calls fire after two seconds, so the first scene appears together with the buttons.
		Invoke ("NextConversation", 2f);
		Invoke ("ButtonOn", 2f);
	}

	void ButtonOn()
	{
        conversationButton.SetActive(true);
        skipButton.SetActive(true);
    }

    public void ConversationOK()
    {
        buttonOnCheck = true;
    }

	IEnumerator LoadScreenDisappear()
	{
		loadScreen.SetTrigger ("LoadEnd");
		yield return new WaitForSeconds (0.4f);
	}

	public void NextConversation()
	{
		if (!dontFastClick) 
		{
			if (sceneNumber.Length > endingTextNumber) {
				for (int i=0; i < sceneNumber.Length; i++) {
					sceneNumber [i].SetActive (false);
				}
	            sceneNumber[endingTextNumber].SetActive(true);
				endingTextNumber++;

				dontFastClick = true;

				// The last scene keeps input locked longer; with three scenes, endingTextNumber
				// reaches 3 and the lock lasts 2.5 seconds instead of 1.
				if (sceneNumber.Length == endingTextNumber) {
					Invoke ("DofastClick", 2.5f);
				} else {
					Invoke ("DofastClick", 1f);
				}
			} else {
				StartCoroutine ("NextScene");
			}
		}
	}

	public void SkipButton()
	{
		StartCoroutine ("NextScene");
	}

	void DofastClick()
	{
		dontFastClick = false;
	}

    IEnumerator NextScene()
    {
        if(!buttonTwice)
        {

        Common.loadingState = true;

		buttonTwice = true;

		if (Common.Option_VR == NonVRSetting.NONE) 
		{
			if (GameObject.Find ("Loading") != null) 
			{
			loadScreen.SetTrigger ("LoadStart");
			yield return new WaitForSeconds (1f);
			}
		} 
		else 
		{
			loadOn.SetActive (false);
			loadOff.SetActive (true);
			yield return new WaitForSeconds (1f);
		}

        AsyncOperation async = Application.LoadLevelAsync("Scene_MainMenu");
        
        while (!async.isDone) {
            yield return true;
        }
        }
    }
}
