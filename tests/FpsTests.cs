/*
 * Checks the FPS counter's text and colour on a UILabel, and that it logs a message and disables
 * itself when the object has no label.
 */
using UnityEngine;

public class FpsTests : GameTest
{
    [Fact]
    public void MenuCounterShowsTheFrameRate()
    {
        Start();
        // The counter is expected to show the second number of the wait step: 20 gives "20 FPS" in
        // yellow.
        Play("load Scene_MainMenu", "wait 1 20");
        Assert.Equal("20 FPS", Get<UILabel>("FPS").text);
        Assert.Equal(Color.yellow, Get<UILabel>("FPS").material.color);
    }

    [Theory]
    [InlineData(5, "5 FPS", "red")]
    [InlineData(10, "10 FPS", "yellow")]
    [InlineData(32, "32 FPS", "green")]
    public void ColourBandsAreRedUnderTenYellowUnderThirtyElseGreen(int fps, string text, string colour)
    {
        // The cases pin the band edges: 5 is red, 10 is already yellow, and 32 is green.
        var label = new GameObject("Counter").AddComponent<UILabel>();
        label.gameObject.AddComponent<FPS>();
        Start();
        Play("wait 1 " + fps);
        Assert.Equal(text, label.text);
        Assert.Equal(colour, label.material.color.ToString());
    }

    [Fact]
    public void WithoutALabelItLogsAndTurnsItselfOff()
    {
        // The object has an FPS counter but no UILabel.
        var counter = new GameObject("Counter").AddComponent<FPS>();
        Start();
        Play("wait 0.1");
        Assert.Contains("FPS counter needs a UILabel component!", Printed);
        Assert.False(counter.enabled);
    }
}
