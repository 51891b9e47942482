using UnityEngine;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FpsTests
{
    [Fact]
    public void CountsTheFrameRateAndColoursItByBand()
    {
        var counter = new GameObject("FPS");
        var label = counter.AddComponent<UILabel>();
        counter.AddComponent<FPS>();
        PlayerLoop.Run(0.5f, 20f);
        Assert.Equal("20 FPS", label.text);
        Assert.Equal(Color.yellow, label.material.color);
    }
}
