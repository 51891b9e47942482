/*
 * Walks the ending sequence and checks that the skip text follows the input mode, that clicks show
 * one scene at a time and clicks that come too fast are held off, and that the main menu loads
 * only once.
 */
using System.Text.RegularExpressions;

public class EndingTests : GameTest
{
    [Fact]
    public void EndingShowsAScenePerClickThenLoadsTheMenu()
    {
        Start("--pad");
        Play("load Scene_Ending");
        // With --pad the skip label uses the SkipPad text; without it the SkipButton text is used.
        Assert.Equal(Localization.Get("SkipPad"), Get<UILabel>("SkipText").text);
        Assert.Contains("animator Loading: LoadEnd", Printed);
        Assert.False(Shown("NextButton"));
        Play("wait 2.1");
        Assert.True(Shown("EndingScene1"));
        Assert.True(Shown("NextButton"));
        // Two clicks 1.1 s apart move from scene 1 to scene 3, and the previous scene is hidden.
        Play("wait 1.1", "send Ending NextConversation", "wait 1.1", "send Ending NextConversation");
        Assert.True(Shown("EndingScene3"));
        Assert.False(Shown("EndingScene2"));
        Play("wait 2.6", "send Ending NextConversation", "wait 1.2");
        Assert.True(Shown("CameraOrbitPoint"));
    }

    [Fact]
    public void FastClicksAreHeldOffAndTheMenuLoadsOnce()
    {
        Start();
        // A click right at 2.1 s leaves scene 1 showing, so it is held off.
        Play("load Scene_Ending", "wait 2.1", "send Ending NextConversation");
        Assert.Equal(Localization.Get("SkipButton"), Get<UILabel>("SkipText").text);
        Assert.True(Shown("EndingScene1"));
        Play("wait 1", "send Ending NextConversation");
        Assert.True(Shown("EndingScene2"));
        // Four clicks in all reach only scene 3, so not every one of them advances.
        Play("wait 1.1", "send Ending NextConversation", "wait 2", "send Ending NextConversation");
        Assert.True(Shown("EndingScene3"));
        Assert.DoesNotContain("LoadStart", Printed);
        // A click and a Skip press together must still load the menu scene and play LoadStart only
        // once.
        Play("wait 0.6", "send Ending NextConversation", "send Ending SkipButton", "wait 1.2");
        Assert.Single(Regex.Matches(Printed, "scene Scene_MainMenu"));
        Assert.Single(Regex.Matches(Printed, "animator Loading: LoadStart"));
    }
}
