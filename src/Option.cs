/*
 * Stores and applies player settings for graphics quality, sound, target lock, VR camera height,
 * touch-button size and UI language, using ObscuredPrefs and matching static fields on Common.
 * Start loads the stored values, then calls each setter once and ticks the matching UIToggle so
 * the panel shows the saved state. checkOnce is 0 during that pass, so the setters stay silent; it
 * becomes 1 afterward. Each setter writes its key and then calls Option_Save, which reloads the
 * five non-language values into Common so they follow storage. The class also opens the options
 * panel or a pause overlay, and quits the game after a short delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Option : MonoBehaviour {

    public string Language;

    public GameObject OptionPanel;
    public GameObject blackFade;

	/// <summary>
	/// Toggle objects that Start ticks to match stored settings; any may be left unassigned in a
	/// scene, and Start skips the toggle when its guard object is null.
	/// </summary>
	public GameObject Button_QualityHigh;
	public GameObject Button_QualityNormal;
	public GameObject Button_QualityLow;
	public GameObject Button_SoundOn;
	public GameObject Button_SoundOff;
    public GameObject Button_TargetLockOn;
    public GameObject Button_TargetLockOff;
    public GameObject Button_SoundOn_Pad;
    public GameObject Button_SoundOff_Pad;
    public GameObject Button_TargetLockOn_Pad;
    public GameObject Button_TargetLockOff_Pad;
    public GameObject Button_CameraLow_VR;
    public GameObject Button_CameraHigh_VR;
    public GameObject Button_ButtonSize_Normal;
    public GameObject Button_ButtonSize_Small;
    /// <summary>
    /// Scaled and moved by ButtonSizeNormal and ButtonSizeSmall without null checks; Start only
    /// calls those when Button_ButtonSize_Normal is assigned.
    /// </summary>
    public GameObject Button_Controller;
    public GameObject Button_BasicButton;
    public GameObject Button_SkillButton;


    /// <summary>
    /// Main-menu UI; the quality setters prefer it over UI_Battle, and OptionPopUp,
    /// Button_ClosePopUp and the language setters use it directly.
    /// </summary>
    public UI_MainMenu UI;
    public UI_Controller UI_Battle;
    /// <summary>
    /// Position source for every 3D click sound, so when Common.Option_3DSound is 1 those calls
    /// need this assigned; ChangeLanguage's title branch is the one exception.
    /// </summary>
    public Player_Controller player;
    int height;
    int width;

    /// <summary>
    /// Lets OptionPopUp run outside gameplay and makes GameQuit use UI rather than UI_Battle; title
    /// only changes where ChangeLanguage plays its sound.
    /// </summary>
    public bool mainMenu;
    public bool title;

    /// <summary>
    /// The VR camera rig and the UI anchor, moved together by the two camera setters; uiPosition
    /// must be assigned whenever cameraPosition is.
    /// </summary>
    public GameObject cameraPosition;
    public GameObject uiPosition;

    /// <summary>
    /// Stays 0 while Start restores saved settings and becomes 1 at its end; the setters play their
    /// click sound only when it is above 0.
    /// </summary>
    int checkOnce;

    /// <summary>
    /// Local pause flag that OptionPopUp flips on each call in its VR or controller branches,
    /// independent of Common.GamePause readers elsewhere.
    /// </summary>
    bool isPause;
    public GameObject gamePause;
    public GameObject fakeButton;

    /// <summary>
    /// Set by NextScene or GameQuit and never cleared here, so whichever coroutine runs first
    /// blocks both for the life of this component.
    /// </summary>
    bool buttonTwice;


    void Start()
    {
        // The player is optional; with no tagged object, the Inspector value of player is kept.
        if (GameObject.FindWithTag("Player") != null)
        {
            player = GameObject.FindWithTag("Player").GetComponent<Player_Controller>();

        }


        // The native screen size is captured once per process, in VR too, since low quality
        // ignores VR. The quality setters divide these stored numbers rather than Screen.width and
        // Screen.height, so repeated quality changes do not keep shrinking an already reduced
        // resolution.
        if (Common.screenSizeGet == 0)
        {
            Common.screenSizeHeight = Screen.height;
            Common.screenSizeWidth = Screen.width;
            Common.screenSizeGet++;
        }

        // Loads stored values before the branches below read them. A fresh install reads 0 for
        // every key, so it starts with low quality, sound off, target lock off, low camera and
        // normal buttons.
        Option_Save();
        LanguageSetting();
        // Codes 2, 1 and 0 each call a setter that writes the same code back; a value outside 0 to
        // 2 applies no quality at all.
        if (Common.Option_Quality == 2)
        {
            QulityHigh();
            if (Button_QualityHigh != null)
            {
                Button_QualityHigh.GetComponent<UIToggle>().value = true;
            }
        }
		if (Common.Option_Quality == 1)
        {
            QulityNormal();
			if(Button_QualityNormal != null)
            {
                Button_QualityNormal.GetComponent<UIToggle>().value = true;
            }
        }
        if (Common.Option_Quality == 0)
        {
            QulityLow();
            if (Button_QualityLow != null)
            {
                Button_QualityLow.GetComponent<UIToggle>().value = true;
            }

        }

        




        // Restoring target lock only reaches the player when a PoolBoss object exists, as the
        // setters check that themselves.
        if (Common.Option_TargetLock == 1)
        {
            TargetLockOn();
            if (Button_TargetLockOn != null)
            {
                Button_TargetLockOn.GetComponent<UIToggle>().value = true;
                if (Button_SoundOff_Pad != null)
                {
                    Button_TargetLockOn_Pad.GetComponent<UIToggle>().value = true;
                }
            }
            
        }
        if (Common.Option_TargetLock == 0)
        {
            TargetLockOff();
            if (Button_TargetLockOff != null)
            {
                Button_TargetLockOff.GetComponent<UIToggle>().value = true;
                if (Button_SoundOff_Pad != null)
                {
                    Button_TargetLockOff_Pad.GetComponent<UIToggle>().value = true;
                }
            }
            
        }


        // The camera move needs cameraPosition, but the VR toggle is ticked on its own, so a menu
        // without the rig still shows the stored choice.
        if (Common.Option_CameraPosition == 0)
        {
            if (cameraPosition != null)
            {
                cameraPosition_Low();
            }

            if (Button_CameraLow_VR != null)
            {
                Button_CameraLow_VR.GetComponent<UIToggle>().value = true;
            }
            
        }
        if (Common.Option_CameraPosition == 1)
        {
            if (cameraPosition != null)
            {
                cameraPosition_High();
            }

            if (Button_CameraHigh_VR != null)
            {
                Button_CameraHigh_VR.GetComponent<UIToggle>().value = true;
            }
            
        }

        // This whole block is gated because both size setters scale Button_Controller,
        // Button_BasicButton and Button_SkillButton without checking them.
        if (Button_ButtonSize_Normal != null)
        {
            if (Common.Option_ButtonSize == 0)
            {
                ButtonSizeNormal();

                if (Button_ButtonSize_Normal != null)
                {
                    Button_ButtonSize_Normal.GetComponent<UIToggle>().value = true;
                }

                
            }
            if (Common.Option_ButtonSize == 1)
            {
                ButtonSizeSmall();

                if (Button_ButtonSize_Normal != null)
                {
                    Button_ButtonSize_Small.GetComponent<UIToggle>().value = true;
                }
               
            }
        }

        // Sound is restored last, so MuteEverything or UnmuteEverything is the final audio state
        // after Start.
        if (Common.Option_Sound == 1)
        {
            SoundOn();
            if (Button_SoundOff != null)
            {
                Button_SoundOn.GetComponent<UIToggle>().value = true;
                if (Button_SoundOff_Pad != null)
                {
                    Button_SoundOn_Pad.GetComponent<UIToggle>().value = true;
                }
            }
            
        }
        if (Common.Option_Sound == 0)
        {
            SoundOff();
            if (Button_SoundOff != null)
            {
                Button_SoundOff.GetComponent<UIToggle>().value = true;
                if (Button_SoundOff_Pad != null)
                {
                    Button_SoundOff_Pad.GetComponent<UIToggle>().value = true;
                }
            }
           
        }

        // From here on, every setter plays its click, because user presses arrive only after
        // Start.
        checkOnce++;
    }

    /// <summary>
    /// Low VR camera preset: the camera sits at the rig origin and the UI is placed 0.21 forward
    /// and 0.1045 down at scale 0.05.
    /// </summary>
    public void cameraPosition_Low()
    {
        if (checkOnce > 0)
        {
            if (Common.Option_3DSound == 1)
            {
                if (mainMenu)
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                else
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
            }
            else
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
        }

        // The key is written before Option_Save, so the reload below picks up the new value into
        // Common.Option_CameraPosition.
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Option_CameraPosition", 0);

        if (cameraPosition != null)
        {
            cameraPosition.transform.localPosition = new Vector3(0f, 0f, 0f);
            uiPosition.transform.localPosition = new Vector3(0f, -0.1045f, 0.21f);
            uiPosition.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
        }
        Option_Save();
    }

    public void cameraPosition_High()
    {
        if (checkOnce > 0)
        {
            if (Common.Option_3DSound == 1)
            {
                if (mainMenu)
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                else
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
            }
            else
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
        }

        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Option_CameraPosition", 1);


        if (cameraPosition != null)
        {
            // High preset: the camera moves to local (0, -0.14, 0.26) and the UI moves closer, to
            // 0.13 forward, and shrinks to scale 0.04.
            cameraPosition.transform.localPosition = new Vector3(0f, -0.14f, 0.26f);
            uiPosition.transform.localPosition = new Vector3(0f, -0.05f, 0.13f);
            uiPosition.transform.localScale = new Vector3(0.04f, 0.04f, 0.04f);
        }

        Option_Save();
    }

    /// <summary>
    /// Reads the stored language and applies it without writing anything back. A key that was never
    /// written reads 0 and selects Korea; codes 0 to 4 are handled as ChangeLanguage writes them.
    /// </summary>
    public void LanguageSetting()
    {
        // Language is loaded here and not in Option_Save, so ChangeLanguage's increment starts
        // from the stored code.
        Common.Option_Language = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Option_Language");

        if (Common.Option_Language == 0)
        {
            Localization.language = "Korea";
            if (GameObject.Find("CameraOrbitPoint") != null)
            {
            }
        }
        if (Common.Option_Language == 1)
        {
            Localization.language = "English";
            if (GameObject.Find("CameraOrbitPoint") != null)
            {
            }
        }
        if (Common.Option_Language == 2)
        {
            Localization.language = "Japanese";
            if (GameObject.Find("CameraOrbitPoint") != null)
            {
            }
        }
        if (Common.Option_Language == 3)
        {
            Localization.language = "French";
        }
        if (Common.Option_Language == 4)
        {
            Localization.language = "German";
        }





    }

    /// <summary>
    /// Steps to the next of five languages, applies it and stores it, then refreshes the episode
    /// name on the Title object.
    /// </summary>
    public void ChangeLanguage()
    {
        // On the title screen the sound plays at this object, so no player is needed there.
        if (Common.Option_3DSound == 1)
        {
            if (mainMenu)
                DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Select", player.transform);
            else if(title)
                DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Select", this.transform);
            else
                DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Select", player.transform);
        }
        else
            DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Select");



        // Wraps after the last code, for example 4 becomes 5 and is reset to 0, giving Korea
        // again.
        Common.Option_Language++;

        if (Common.Option_Language >= 5)
        {
            Common.Option_Language = 0;
        }

        if (Common.Option_Language == 0)
        {
            Localization.language = "Korea";
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Option_Language", 0);
        }
        if (Common.Option_Language == 1)
        {
            Localization.language = "English";
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Option_Language", 1);
        }
        if (Common.Option_Language == 2)
        {
            Localization.language = "Japanese";
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Option_Language", 2);
        }

        if (Common.Option_Language == 3)
        {
            Localization.language = "French";
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Option_Language", 3);
        }

        if (Common.Option_Language == 4)
        {
            Localization.language = "German";
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Option_Language", 4);
        }

        // Requires a GameObject named Title carrying UI_Title in the scene.
        GameObject.Find("Title").GetComponent<UI_Title>().ChangeEpisodeName();
    }

    /// <summary>
    /// Direct language setters. Each also stores Common.Option_Language so a later ChangeLanguage
    /// continues from this choice, and it reloads stats through UI only when a CameraOrbitPoint
    /// object exists.
    /// </summary>
    public void ChangeKor()
    {
        Localization.language = "Korea";

        if (GameObject.Find("CameraOrbitPoint") != null)
        {
            UI.LoadStat();
        }
        
        Common.Option_Language = 0;
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Option_Language", 0);
    }
    public void ChangeEng()
    {
        Localization.language = "English";

        if (GameObject.Find("CameraOrbitPoint") != null)
        {
            UI.LoadStat();
        }
        Common.Option_Language = 1;
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Option_Language", 1);
    }
    public void ChangeJap()
    {
        Localization.language = "Japanese";


        if (GameObject.Find("CameraOrbitPoint") != null)
        {
            UI.LoadStat();
        }
        Common.Option_Language = 2;
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Option_Language", 2);
    }

    public void ChangeFrench()
    {
        Localization.language = "French";


        if (GameObject.Find("CameraOrbitPoint") != null)
        {
            UI.LoadStat();
        }
        Common.Option_Language = 3;
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Option_Language", 3);
    }

    public void ChangeGerman()
    {
        Localization.language = "German";


        if (GameObject.Find("CameraOrbitPoint") != null)
        {
            UI.LoadStat();
        }
        Common.Option_Language = 4;
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Option_Language", 4);
    }

    /// <summary>
    /// Opens the options panel on non-VR, non-controller setups; otherwise it toggles a pause
    /// overlay, in gameplay or in the main menu.
    /// </summary>
    public void OptionPopUp()
    {
        // Ignored once Common.buttonTwice is set, and only acts during gameplay or in the main
        // menu.
        if (!Common.buttonTwice)
        {
            if (Common.GameProgress || Common.GameProgressPlayer || mainMenu)
            {
                if (Common.Option_3DSound == 1)
                {
                    if (mainMenu)
                        DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                    else
                        DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                }
                else
                    DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");

                // Panel path: in a scene with PoolBoss, time is frozen; elsewhere the camera area
                // is hidden instead. Button_ClosePopUp reverses whichever of these was done.
                if (Common.Option_VR == NonVRSetting.NONE && Common.Option_ControllerType == ControllerSetting.NONE)
                {
                    OptionPanel.SetActive(true);
                    blackFade.SetActive(true);

                    if (GameObject.Find("PoolBoss") != null)
                    {
                        Time.timeScale = 0f;
                        Common.GamePause = true;
                    }
                    else
                    {
                        UI.cameraArea.SetActive(false);
                    }
                }
                else if(Common.GameProgress || Common.GameProgressPlayer)
                {
                    // Each call flips isPause, so two presses freeze time and then restore it at
                    // 1.
                    if (isPause == false)
                    {
                        fakeButton.SetActive(false);
                        gamePause.SetActive(true);
                        isPause = true;
                        Time.timeScale = 0f;
                        Common.GamePause = true;

                        
                    }
                    else if (isPause == true)
                    {
                        gamePause.SetActive(false);
                        fakeButton.SetActive(true);
                        isPause = false;
                        Time.timeScale = 1f;
                        Common.GamePause = false;
                    }

                    

                }
                else
                {
                    // Main-menu overlay: only while UI.buttonOnCheck is set. Every submenu is
                    // closed first so the overlay opens over a bare menu, and time scale is not
                    // touched.
                    if (UI.buttonOnCheck)
                    {
                        UI.stagePopMenu.SetActive(false);
                        UI.challengePopMenu.SetActive(false);
                        UI.upgradePopMenu.SetActive(false);
                        UI.armorPopMenu.SetActive(false);
                        UI.shopPopMenu.SetActive(false);
                        UI.secretDocumentPopMenu.SetActive(false);
                        UI.fanartPopMenu.SetActive(false);
                        UI.missionPopMenu.SetActive(false);
                        UI.staffPopMenu.SetActive(false);
                        UI.characterChangePanel.SetActive(false);

                        UI.alreadyPopMenu = false;
                        
                        

                        if (isPause == false)
                        {
                            UI.menuButton.SetActive(false);
                            gamePause.SetActive(true);
                            isPause = true;
                            Common.GamePause = true;
                            Common.dontControlPad = true;
                        }
                        else if (isPause == true)
                        {
                            gamePause.SetActive(false);
                            UI.menuButton.SetActive(true);
                            isPause = false;

                            Common.GamePause = false;
                            Common.dontControlPad = false;
                        }

                        
                        
                    }
                }



                


            }


                
               
        }

        
    }

    
    /// <summary>
    /// Despite its name, it only reads the five stored settings into Common and writes nothing.
    /// </summary>
    void Option_Save()
    {
        Common.Option_Quality = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Option_Quality");
        Common.Option_Sound = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Option_Sound");
        Common.Option_TargetLock = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Option_TargetLock");
        Common.Option_CameraPosition = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Option_CameraPosition");
        Common.Option_ButtonSize = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Option_ButtonSize");
    }
	public void SoundOn()
	{
        if (checkOnce > 0)
        {
            if (Common.Option_3DSound == 1)
            {
                if (mainMenu)
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                else
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
            }
            else
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
        }
		// The click above plays before the mute state changes, so SoundOff still voices its own
		// click.
		DarkTonic.MasterAudio.MasterAudio.UnmuteEverything();
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Option_Sound", 1);

        Option_Save();

    }

    public void SoundOff()
    {
        if (checkOnce > 0)
        {
            if (Common.Option_3DSound == 1)
            {
                if (mainMenu)
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                else
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
            }
            else
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
        }
        DarkTonic.MasterAudio.MasterAudio.MuteEverything();
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Option_Sound", 0);

        Option_Save();

    }

    /// <summary>
    /// Plays a plain 2D click whatever Option_3DSound is, so button sizing never needs the player.
    /// </summary>
    public void ButtonSizeNormal()
    {
        if (checkOnce > 0)
        {
            DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
        }
        
        Button_Controller.transform.localScale = new Vector3(1f, 1f, 1f);
        Button_BasicButton.transform.localScale = new Vector3(1f, 1f, 1f);
        Button_SkillButton.transform.localScale = new Vector3(1f, 1f, 1f);
        // Normal layout returns the skill button to (-75, -40) at full scale.
        Button_SkillButton.transform.localPosition = new Vector3(-75f, -40f, 0f);

        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Option_ButtonSize", 0);
        Option_Save();
    }

    public void ButtonSizeSmall()
    {
        if (checkOnce > 0)
        {
            DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
        }

        // Small layout scales the stick to 0.65 and the buttons to 0.75, and moves the skill
        // cluster to (-61.6, -120) to match.
        Button_Controller.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
        Button_BasicButton.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
        Button_SkillButton.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
        Button_SkillButton.transform.localPosition = new Vector3(-61.6f, -120f, 0f);

        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Option_ButtonSize", 1);
        Option_Save();
    }
    public void TargetLockOn()
    {
        if (checkOnce > 0)
        {
            if (Common.Option_3DSound == 1)
            {
                if (mainMenu)
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                else
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
            }
            else
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
        }

        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Option_TargetLock", 1);

        Option_Save();

        // Outside a PoolBoss scene only the stored value changes; the player picks it up later.
        if (GameObject.Find("PoolBoss") != null)
        {
            player.TargetLockOn();
        }
    }
    public void TargetLockOff()
    {
        if (checkOnce > 0)
        {
            if (Common.Option_3DSound == 1)
            {
                if (mainMenu)
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                else
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
            }
            else
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
        }

        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Option_TargetLock", 0);

        Option_Save();
        if (GameObject.Find("PoolBoss") != null)
        {
            player.TargetLockOff();
        }
    }

    /// <summary>
    /// The two higher quality levels share engine level 1 and the same resolution rule, so they
    /// differ only in the stored code, 2 or 1.
    /// </summary>
    public void QulityHigh()
	{
        if (checkOnce > 0)
        {
            if (Common.Option_3DSound == 1)
            {
                if (mainMenu)
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                else
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
            }
            else
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
        }

        // Resolution is changed only on non-VR setups without a controller; VR keeps its current
        // resolution.
        if (Common.Option_VR == NonVRSetting.NONE && (Common.Option_ControllerType == ControllerSetting.NONE))
        {
            // Halving uses the native size saved in Start, for example 2560 by 1440 gives 1280 by
            // 720, while 1280 by 720 stays at full size because its height is not above 800.
            if (Common.screenSizeHeight > 800)
            {
                Screen.SetResolution(Common.screenSizeWidth / 2, Common.screenSizeHeight / 2, true);
            }
            else
            {
                Screen.SetResolution(Common.screenSizeWidth, Common.screenSizeHeight, true);
            }
        }
        

        QualitySettings.SetQualityLevel(1, true);

        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Option_Quality", 2);

        Option_Save();

        // Whichever menu is present is refreshed through OptionHigh, which all three quality
        // setters call.
        if (UI != null)
        {
            UI.OptionHigh();
        }
        else if (UI_Battle != null)
        {
            UI_Battle.OptionHigh();
        }


    }

    public void QulityNormal()
	{
        if (checkOnce > 0)
        {
            if (Common.Option_3DSound == 1)
            {
                if (mainMenu)
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                else
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
            }
            else
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
        }

        if (Common.Option_VR == NonVRSetting.NONE && (Common.Option_ControllerType == ControllerSetting.NONE))
        {
            if (Common.screenSizeHeight > 800)
            {
                Screen.SetResolution(Common.screenSizeWidth / 2, Common.screenSizeHeight / 2, true);
            }
            else
            {
                Screen.SetResolution(Common.screenSizeWidth, Common.screenSizeHeight, true);
            }
        }
       

        QualitySettings.SetQualityLevel(1, true);

        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Option_Quality", 1);

        Option_Save();

        if (UI != null)
        {
            UI.OptionHigh();
        }
        else if (UI_Battle != null)
        {
            UI_Battle.OptionHigh();
        }

    }

    public void QulityLow()
	{
        if (checkOnce > 0)
        {
            if (Common.Option_3DSound == 1)
            {
                if (mainMenu)
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
                else
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
            }
            else
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");
        }

        // Applies on VR and controller setups too. For example, 2560 by 1440 is quartered to 640
        // by 360, and 1280 by 720 is halved to the same 640 by 360.
        if (Common.screenSizeHeight > 800)
        {
            Screen.SetResolution(Common.screenSizeWidth / 4, Common.screenSizeHeight / 4, true);
        }
        else
        {
            Screen.SetResolution(Common.screenSizeWidth / 2, Common.screenSizeHeight / 2, true);
        }

        // Engine quality level 0 is used only by this preset.
        QualitySettings.SetQualityLevel(0, true);

        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Option_Quality", 0);

        Option_Save();

        if (UI != null)
        {
            UI.OptionHigh();
        }
        else if (UI_Battle != null)
        {
            UI_Battle.OptionHigh();
        }

    }

    public void Button_ClosePopUp()
	{
        if (Common.Option_3DSound == 1)
        {
            if (mainMenu)
                DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
            else
                DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Page", player.transform);
        }
        else
            DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Page");




        // The 0.5 s delay lets the reverse tweens finish before the objects are deactivated.
        // Invoke runs on scaled time, and the reset to 1 below, in this same call, lets it fire
        // after a freeze.
        Invoke ("ClosePopUpPanel", 0.5f);
		blackFade.GetComponent<TweenAlpha> ().PlayReverse ();
		OptionPanel.GetComponent<TweenPosition> ().PlayReverse ();
		OptionPanel.GetComponent<TweenAlpha> ().PlayReverse ();


        
        

        // Mirrors OptionPopUp's panel branch: unfreeze in a PoolBoss scene, or show the camera
        // area again.
        if (GameObject.Find("PoolBoss") != null)
        {
            Time.timeScale = 1f;
            Common.GamePause = false;
        }
        else
        {
            UI.cameraArea.SetActive(true);
        }
        
    }

    /// <summary>
    /// Needs player whenever 3D sound is on.
    /// </summary>
    public void MenuSelectSound()
    {
        if (Common.Option_3DSound == 1)
        {
            DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI_Select", player.transform);
        }
        else
            DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("UI_Select");
    }


	/// <summary>
	/// After deactivation, the tweens are set playing forward again, so the next time the panel is
	/// shown they run in from the start.
	/// </summary>
	public void ClosePopUpPanel()
	{
        blackFade.SetActive (false);
		OptionPanel.SetActive (false);
		blackFade.GetComponent<TweenAlpha> ().PlayForward ();
		OptionPanel.GetComponent<TweenAlpha> ().PlayForward ();
		OptionPanel.GetComponent<TweenPosition> ().PlayForward ();
	}


    /// <summary>
    /// Loads a scene asynchronously, at most once per component because of buttonTwice, waiting 1 s
    /// first when a Loading object exists.
    /// </summary>
    IEnumerator NextScene(string sceneName)
    {
        if (!buttonTwice)
        {
            buttonTwice = true;

            if (GameObject.Find("Loading") != null)
            {
                yield return new WaitForSeconds(1f);
            }

            AsyncOperation async = Application.LoadLevelAsync(sceneName);



            while (!async.isDone)
            {
                // Progress runs from 0 to 1, so 0.4567 becomes 45.67, rounds to 46, and logs as
                // 0.46.
                float p = async.progress * 100;
                float pRounded = Mathf.RoundToInt(p);
                print(pRounded * 0.01f);
                yield return true;
            }

        }
        


    }


    public void Mode_GameQuit()
    {
        // Started by name, so renaming GameQuit would silently stop it from running.
        StartCoroutine("GameQuit");
    }

    IEnumerator GameQuit()
    {
        if (!buttonTwice)
        {
            buttonTwice = true;

            // The loading indicators come from UI in the main menu and from UI_Battle otherwise,
            // so the relevant one must be assigned.
            if (mainMenu)
            {
                UI.loadOn.SetActive(false);
                UI.loadOff.SetActive(true);
            }
            else
            {
                UI_Battle.loadOn.SetActive(false);
                UI_Battle.loadOff.SetActive(true);
            }


            // WaitForSeconds counts scaled time, so a paused game at time scale 0 would never
            // reach the quit below.
            if (Time.timeScale == 0f)
            {
                Time.timeScale = 1f;
            }

            // The short wait gives the loading indicator time to render before the application
            // exits.
            yield return new WaitForSeconds(0.3f);
            
            Application.Quit();
        }


        
    }
}
