using UnityEngine;

public class FpsTests : GameTest
{
    [Fact]
    public void CountsTheFrameRateAndColoursItByBand()
    {
        var counter = new GameObject("FPS");
        var label = counter.AddComponent<UILabel>();
        counter.AddComponent<FPS>();
        Start();
        Play("wait 0.5 20");
        Assert.Equal("20 FPS", label.text);
        Assert.Equal(Color.yellow, label.material.color);
    }
}
