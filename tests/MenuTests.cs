/*
 * Covers main-menu fan-art unlocking and the Google Play achievements and leaderboard buttons.
 * Coins, unlock flags, the stored score and the game-service connection are set before Start, and
 * labels, shown objects and printed output are checked afterwards.
 */
using UnityEngine;

public class MenuTests : GameTest
{
    [Fact]
    public void FanArtUnlockSpendsThePriceStoresItAndRefreshesTheEntry()
    {
        // Unlocking costs 3000 (the price label checked below), so 5000 − 3000 leaves 2000. That
        // amount is stored and shown in the Coin label, and FanArt2 is stored as 1.
        ObscuredPrefs.SetInt("Coin", 5000);
        Start();
        Play("load Scene_MainMenu");
        Assert.Equal("Artist 02", Get<UILabel>("FanArt2Artist").text);
        Assert.True(Shown("FanArt2Lock"));
        Play("send FanArt2 SelectFanArt", "send FanArtInfo Button_Buy");
        Assert.Equal("Artist 02", Get<UILabel>("FanArtArtist").text);
        Assert.Equal(2000, ObscuredPrefs.GetInt("Coin"));
        Assert.Equal(1, ObscuredPrefs.GetInt("FanArt2"));
        Assert.Equal("2000", Get<UILabel>("Coin").text);
        Assert.False(Shown("FanArt2Lock"));
        Assert.True(Shown("FanArt2Unlocked"));
        // Once unlocked, the entry's artist label turns white.
        Assert.Equal(Color.white, Get<UILabel>("FanArt2Artist").color);
    }

    [Theory]
    [InlineData(2999, 0, false)]
    [InlineData(3000, 0, true)]
    [InlineData(0, 1, true)]
    public void FanArtOpensWhenUnlockedOrAffordableElseAsksForCoins(int coins, int unlocked, bool opens)
    {
        // 2999 coins is one short of the 3000 price, so the popup stays shut and Caption asks for
        // coins. Exactly 3000 is enough. An entry already unlocked opens with 0 coins.
        ObscuredPrefs.SetInt("Coin", coins);
        ObscuredPrefs.SetInt("FanArt1", unlocked);
        Start();
        Play("load Scene_MainMenu", "send FanArt1 SelectFanArt");
        Assert.Equal(opens, Shown("FanArtBuyPopUp"));
        Assert.Equal(unlocked == 0, Shown("FanArt1Lock"));
        // The buy button shows only for an entry that opens while still locked.
        Assert.Equal(opens && unlocked == 0, Shown("FanArtBuyButton"));
        Assert.Equal(!opens, Shown("Caption"));
        if (!opens) Assert.Equal(Localization.Get("CapNeedCoin"), Get<UILabel>("Caption").text);
    }

    [Fact]
    public void FanArtPriceLabelShowsThePrice()
    {
        Start();
        Play("load Scene_MainMenu");
        Assert.Equal("3000", Get<UILabel>("FanArtPrice").text);
    }

    [Fact]
    public void GooglePlayButtonOpensAchievementsOnlyForASignedInPlayer()
    {
        Start();
        // With no player signed in, the button prints no achievements. The Google button shows and
        // the iOS one stays hidden.
        Play("load Scene_MainMenu", "send GoogleConnect ConnectGameCenter");
        Assert.True(Shown("GoogleConnectButton"));
        Assert.False(Shown("GameCenterConnectIOS"));
        Assert.DoesNotContain("achievements", Printed);
        // Connects the service directly. The same tap then opens the local player's achievements.
        UM_GameServiceManager.Instance.Connect();
        Play("send GoogleConnect ConnectGameCenter");
        Assert.Contains("achievements of Local player", Printed);
    }

    [Fact]
    public void AchievementsButtonSignsInThenItsLookFollowsAndItOpensAchievements()
    {
        Start();
        // When signed out, the first tap signs in. The Off look stays until the 0.6 s wait, after
        // which the On look replaces it.
        Play("load Scene_MainMenu", "send GoogleAchievement ConnectGameCenter");
        Assert.Contains("signed in", Printed);
        Assert.True(Shown("AchievementOff"));
        Play("wait 0.6");
        Assert.True(Shown("AchievementOn"));
        Assert.False(Shown("AchievementOff"));
        Play("send GoogleAchievement ConnectGameCenter");
        Assert.Contains("achievements of Local player", Printed);
    }

    [Fact]
    public void LeaderboardSubmitsTheStoredScoreOnceAndOpensTheBoard()
    {
        ObscuredPrefs.SetInt("Score", 120);
        UM_GameServiceManager.Instance.Connect();
        Start();
        // Connected before Start, the stored score 120 is submitted exactly once during the first
        // second, and the tap opens a board listing it.
        Play("load Scene_MainMenu", "wait 1", "send GoogleLeaderBoard ConnectGameCenter");
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Printed, "score 120 submitted"));
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: Local player 120", Printed);
        Assert.True(Shown("LeaderBoardOn"));
    }

    [Theory]
    [InlineData(false, UM_ConnectionState.DISCONNECTED)]
    [InlineData(true, UM_ConnectionState.FAILED)]
    [InlineData(true, UM_ConnectionState.DISCONNECTED)]
    public void LeaderboardWithoutALiveConnectionLooksOffAndItsTapSignsIn(bool player, UM_ConnectionState state)
    {
        ObscuredPrefs.SetInt("Score", 120);
        // Whether the score is submitted depends only on a player object existing. Without a
        // connected state the button always looks off, and its tap signs in without opening the
        // board.
        UM_GameServiceManager.Instance.player = player ? new UM_PlayerTemplate() : null;
        UM_GameServiceManager.Instance.ConnectionSate = state;
        Start();
        Play("load Scene_MainMenu");
        Assert.Equal(player, Printed.Contains("score 120 submitted"));
        Assert.True(Shown("LeaderBoardOff"));
        Play("send GoogleLeaderBoard ConnectGameCenter");
        Assert.Contains("signed in", Printed);
        Assert.DoesNotContain("leaderboard YOUR", Printed);
    }
}
