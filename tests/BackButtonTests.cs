/*
 * Drives the back key (Escape) through the main menu, battle and conversation scenes with scripted
 * Play steps. After each step it checks which popups are shown, the time scale and the quit flag.
 */
using UnityEngine;

public class BackButtonTests : GameTest
{
    [Fact]
    public void MenuBackButtonTogglesTheQuitPopupWhoseButtonsCloseOrQuit()
    {
        Start();
        Play("load Scene_MainMenu", "key Escape");
        Assert.True(Shown("QuitPopUp"));
        Play("key Escape");
        Assert.False(Shown("QuitPopUp"));
        // Closing through the popup's own PopUpClose button must hide it just as a second Escape
        // does.
        Play("key Escape", "send BackButton PopUpClose");
        Assert.False(Shown("QuitPopUp"));
        Play("key Escape", "send BackButton gameQuit");
        Assert.True(Application.quit);
    }

    [Fact]
    public void MenuBackButtonClosesOnePopupAtATimeInTheCodesOrder()
    {
        var order = new[] { "StaffPopMenu", "OptionPanel", "StaffRoll", "CostumeBuyPopUp", "UpgradeBuyPopUp", "ShopBuyPopUp", "SecretBuyPopUp", "FanArtBuyPopUp" };
        Start();
        Play("load Scene_MainMenu");
        var menu = Get<UI_MainMenu>("CameraOrbitPoint");
        // Marks the popup menu as already open and hides the menu button. The last checks then
        // prove the final Escape clears the flag and shows MenuButton again.
        menu.alreadyPopMenu = true;
        menu.menuButton.SetActive(false);
        foreach (var popup in order) Play("open " + popup);
        for (int i = 0; i < order.Length; i++)
        {
            // Each Escape closes only the first popup still open in the order list. The 0.6 s wait
            // lets that close finish before the checks run.
            Play("key Escape", "wait 0.6");
            // Popups after index i stay open. For example, on the second press (i = 1)
            // StaffPopMenu and OptionPanel are hidden and the other six are still shown.
            for (int j = 0; j < order.Length; j++) Assert.Equal(j > i, Shown(order[j]));
            Assert.False(Shown("QuitPopUp"));
        }
        Assert.False(menu.alreadyPopMenu);
        Assert.True(Shown("MenuButton"));
    }

    [Fact]
    public void BattleBackButtonSkipsTheTalkThenOpensAndClosesOptions()
    {
        Start();
        // In battle the first Escape skips the conversation and sets GameProgress rather than
        // opening options.
        Play("load Scene_Battle", "key Escape");
        Assert.False(Shown("ConversationPanel"));
        Assert.True(Common.GameProgress);
        Play("key Escape");
        Assert.True(Shown("OptionPanel"));
        Assert.Equal(0f, Time.timeScale);
        Play("key Escape", "wait 0.6");
        Assert.False(Shown("OptionPanel"));
        Assert.Equal(1f, Time.timeScale);
        // Losing focus opens options and stops time just as Escape does.
        Play("focus false");
        Assert.True(Shown("OptionPanel"));
        Assert.Equal(0f, Time.timeScale);
        Play("send BackButton PopUpClose");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ConversationBackButtonSkipsThenTogglesThePause()
    {
        Start();
        // The first Escape skips the talk. Later presses toggle the pause popup and the time scale
        // between 0 and 1.
        Play("load Scene_Conversation", "key Escape");
        Assert.False(Shown("ConversationPanel"));
        Play("key Escape");
        Assert.True(Shown("PausePopUp"));
        Assert.Equal(0f, Time.timeScale);
        Play("key Escape");
        Assert.False(Shown("PausePopUp"));
        Assert.Equal(1f, Time.timeScale);
        Play("send BackButton gameQuit");
        Assert.True(Application.quit);
    }
}
