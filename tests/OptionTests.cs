/*
 * Checks the options: stored values replayed when a scene loads, and quality and screen
 * resolution. It also checks sound, target lock, VR camera height, pad button size, language, the
 * options popup and the pad pause. Each case seeds ObscuredPrefs, calls Start, plays steps, then
 * reads toggles, Screen, QualitySettings, transforms and MasterAudio.played.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

public class OptionTests : GameTest
{
    [Fact]
    public void StoredOptionsAreReplayedSilentlyAtStartWithTheirToggles()
    {
        foreach (var key in new[] { "Option_Quality", "Option_TargetLock", "Option_CameraPosition", "Option_ButtonSize", "Option_Sound" })
        {
            // Every stored option is 1, so each matching toggle and its pad or VR twin must come
            // up on.
            ObscuredPrefs.SetInt(key, 1);
        }
        Start();
        Play("load Scene_Battle");
        foreach (var toggle in new[] { "Button_QualityNormal", "Button_TargetLockOn", "Button_TargetLockOn_Pad", "Button_CameraHigh_VR", "Button_ButtonSize_Small", "Button_SoundOn_Pad", "Button_SoundOn" })
        {
            Assert.True(Get<UIToggle>(toggle).value, toggle);
        }
        // Sound is stored as 1, so the pad's sound-off toggle stays off.
        Assert.False(Get<UIToggle>("Button_SoundOff_Pad").value);
        // Replayed quality 1 leaves QualitySettings at level 1 and the screen 720 wide.
        Assert.Equal(720, Screen.width);
        Assert.Equal(1, QualitySettings.level);
        Assert.True(Get<Player_Controller>("Player").targetLock);
        Assert.Equal(new Vector3(0f, -0.14f, 0.26f), Any("CameraRig").transform.localPosition);
        Assert.Equal(new Vector3(0.65f, 0.65f, 0.65f), Any("Controller").transform.localScale);
        // The replay plays no sound at all.
        Assert.Empty(MasterAudio.played);
        ObscuredPrefs.SetInt("Option_ButtonSize", 0);
        ObscuredPrefs.SetInt("Option_Sound", 0);
        // Loading again re-reads the stored values: sound 0 now turns the pad's sound-on toggle
        // off.
        Play("load Scene_Battle");
        Assert.False(Get<UIToggle>("Button_SoundOn_Pad").value);
    }

    [Fact]
    public void QualityHighHalvesATallScreenStoresItAndShowsTheExtraEffects()
    {
        Start();
        // The method names keep the spelling "Qulity". High stores 2, sets quality level 1 and
        // shows HighEffect. Low then sets level 0 and hides it.
        Play("load Scene_MainMenu", "send Option QulityHigh");
        Assert.Equal(720, Screen.width);
        Assert.Equal(1280, Screen.height);
        Assert.Equal(1, QualitySettings.level);
        Assert.Equal(2, ObscuredPrefs.GetInt("Option_Quality"));
        Assert.True(Shown("HighEffect"));
        Play("send Option QulityLow");
        Assert.Equal(0, QualitySettings.level);
        Assert.False(Shown("HighEffect"));
    }

    [Theory]
    [InlineData("QulityHigh", 1440, 2560, "", 720, 1280)]
    [InlineData("QulityNormal", 480, 800, "", 480, 800)]
    [InlineData("QulityLow", 1440, 2560, "", 360, 640)]
    [InlineData("QulityLow", 480, 800, "", 240, 400)]
    [InlineData("QulityHigh", 1440, 2560, "--pad", 360, 640)]
    [InlineData("QulityLow", 1440, 2560, "--vr", 360, 640)]
    public void QualityResolutionDependsOnScreenHeightAndTouchPlay(string quality, int width, int height, string mode, int newWidth, int newHeight)
    {
        Start(mode);
        // The screen is set after Start, so the quality choice starts from it. High halves
        // 1440×2560 to 720×1280 and Normal keeps 480×800. Low quarters 1440×2560 to 360×640 but
        // halves 480×800 to 240×400. With --pad or --vr the result is 360×640 for both High and
        // Low.
        Screen.SetResolution(width, height, true);
        Play("load Scene_MainMenu", "send Option " + quality);
        Assert.Equal(newWidth, Screen.width);
        Assert.Equal(newHeight, Screen.height);
    }

    [Fact]
    public void SoundOffMutesEverythingAndSoundOnBringsItBack()
    {
        Start();
        Play("load Scene_MainMenu", "send Option SoundOn", "send Option MenuSelectSound");
        Assert.Equal(1, ObscuredPrefs.GetInt("Option_Sound"));
        Assert.Contains("UI_Select", MasterAudio.played);
        Play("send Option SoundOff");
        // The list is emptied after SoundOff, so only the later select sound is checked.
        MasterAudio.played.Clear();
        Play("send Option MenuSelectSound");
        Assert.Equal(0, ObscuredPrefs.GetInt("Option_Sound"));
        Assert.Empty(MasterAudio.played);
    }

    [Fact]
    public void TargetLockIsStoredAndFollowedByTheBattlePlayer()
    {
        Start();
        // The stored flag and the battle Player_Controller's targetLock follow each choice at
        // once: 1 and true, then 0 and false.
        Play("load Scene_Battle", "send Option TargetLockOn");
        Assert.Equal(1, ObscuredPrefs.GetInt("Option_TargetLock"));
        Assert.True(Get<Player_Controller>("Player").targetLock);
        Play("send Option TargetLockOff");
        Assert.Equal(0, ObscuredPrefs.GetInt("Option_TargetLock"));
        Assert.False(Get<Player_Controller>("Player").targetLock);
    }

    [Fact]
    public void VrCameraHeightMovesTheRigAndTheUi()
    {
        Start("--vr");
        // High stores 1 and moves UIPosition to (0, −0.05, 0.13) at scale 0.04. Low stores 0, puts
        // CameraRig at the origin and sets the UI scale to 0.05.
        Play("load Scene_MainMenu", "send Option cameraPosition_High");
        Assert.Equal(1, ObscuredPrefs.GetInt("Option_CameraPosition"));
        Assert.Equal(new Vector3(0f, -0.05f, 0.13f), Any("UIPosition").transform.localPosition);
        Assert.Equal(new Vector3(0.04f, 0.04f, 0.04f), Any("UIPosition").transform.localScale);
        Play("send Option cameraPosition_Low");
        Assert.Equal(0, ObscuredPrefs.GetInt("Option_CameraPosition"));
        Assert.Equal(new Vector3(0f, 0f, 0f), Any("CameraRig").transform.localPosition);
        Assert.Equal(new Vector3(0.05f, 0.05f, 0.05f), Any("UIPosition").transform.localScale);
    }

    [Fact]
    public void ButtonSizeRescalesAndMovesThePadControls()
    {
        Start();
        // Small stores 1, scales BasicButton to 0.75 and moves SkillButton to (−61.6, −120).
        // Normal stores 0, restores scale 1 on Controller and moves SkillButton to (−75, −40).
        Play("load Scene_Battle", "send Option ButtonSizeSmall");
        Assert.Equal(1, ObscuredPrefs.GetInt("Option_ButtonSize"));
        Assert.Equal(new Vector3(0.75f, 0.75f, 0.75f), Any("BasicButton").transform.localScale);
        Assert.Equal(new Vector3(-61.6f, -120f, 0f), Any("SkillButton").transform.localPosition);
        Play("send Option ButtonSizeNormal");
        Assert.Equal(0, ObscuredPrefs.GetInt("Option_ButtonSize"));
        Assert.Equal(new Vector3(1f, 1f, 1f), Any("Controller").transform.localScale);
        Assert.Equal(new Vector3(-75f, -40f, 0f), Any("SkillButton").transform.localPosition);
    }

    [Fact]
    public void TitleStartsInTheStoredLanguageAndCyclesFiveLanguages()
    {
        // Stored language 3 starts the title in French. ChangeLanguage goes to 4 (German) and then
        // wraps to 0, which is Korean, so the five languages cycle through 0 to 4.
        ObscuredPrefs.SetInt("Option_Language", 3);
        Start();
        Play("load Scene_Title");
        Assert.Equal("Épisode 1", Get<UILabel>("EpisodeName").text);
        Play("send Option ChangeLanguage");
        Assert.Equal("German", Localization.language);
        Assert.Equal(4, ObscuredPrefs.GetInt("Option_Language"));
        Play("send Option ChangeLanguage");
        Assert.Equal("에피소드 1", Get<UILabel>("EpisodeName").text);
        Assert.Equal(0, ObscuredPrefs.GetInt("Option_Language"));
    }

    [Fact]
    public void MenuLanguageChoiceRefreshesTheStatLabels()
    {
        Start();
        // ChangeEng stores 1 and shows the stat labels in English. ChangeJap switches them to
        // Japanese.
        Play("load Scene_MainMenu", "send Option ChangeEng");
        Assert.Equal("Key 0", Get<UILabel>("Key").text);
        Assert.Equal(1, ObscuredPrefs.GetInt("Option_Language"));
        Play("send Option ChangeJap");
        Assert.Equal("素材 0", Get<UILabel>("SpecialCoin").text);
    }

    [Fact]
    public void OptionsPopupOpensAndClosesAndQuitShowsLoadingThenQuits()
    {
        Start();
        // Opening shows OptionPanel and BlackFade and hides CameraArea. Closing restores
        // CameraArea after the 0.6 s wait.
        Play("load Scene_MainMenu", "send Option OptionPopUp");
        Assert.True(Shown("OptionPanel"));
        Assert.True(Shown("BlackFade"));
        Assert.False(Shown("CameraArea"));
        Play("send Option Button_ClosePopUp", "wait 0.6");
        Assert.False(Shown("OptionPanel"));
        Assert.True(Shown("CameraArea"));
        // Quitting shows LoadOff first; the quit itself happens only after 0.4 s.
        Play("send Option Mode_GameQuit");
        Assert.True(Shown("LoadOff"));
        Assert.False(Application.quit);
        Play("wait 0.4");
        Assert.True(Application.quit);
    }

    [Fact]
    public void PadPauseStopsTimeInBattleAndClosesTheMenusPopupsInTheMenu()
    {
        Start("--pad");
        // On a pad in battle, the popup button opens GamePause, hides FakeButton and stops time. A
        // second press resumes at 1.
        Play("load Scene_Battle", "key Escape", "send Option OptionPopUp");
        Assert.True(Shown("GamePause"));
        Assert.False(Shown("FakeButton"));
        Assert.Equal(0f, Time.timeScale);
        Play("send Option OptionPopUp");
        Assert.False(Shown("GamePause"));
        Assert.Equal(1f, Time.timeScale);
        // Clearing both progress flags makes the later menu load count as outside battle. There
        // the button hides ShopPopMenu, sets dontControlPad and leaves time running.
        Common.GameProgress = Common.GameProgressPlayer = false;
        Play("load Scene_MainMenu", "send Option OptionPopUp");
        Assert.True(Shown("GamePause"));
        Assert.False(Shown("ShopPopMenu"));
        Assert.True(Common.dontControlPad);
        Assert.Equal(1f, Time.timeScale);
    }
}
