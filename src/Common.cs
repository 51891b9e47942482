/// <summary>
/// The game's shared state and constants. Option_* mirror the stored options; own* are the wallet.
/// </summary>
public static class Common
{
    public static bool GamePause;
    public static bool GameProgress;
    /// <summary>
    /// Player_Controller.Hit sets GameProgressPlayer to false once hp reaches 0.
    /// </summary>
    public static bool GameProgressPlayer;
    public static bool buttonTwice;
    public static bool buttonTwiceDont;
    public static bool dontControlPad;
    public static bool loadingState;

    public static int Option_3DSound;
    public static int Option_ButtonSize;
    public static int Option_CameraPosition;
    public static int Option_Language;
    /// <summary>
    /// Option_Quality 0 hides the high-quality effect objects in UI_Controller and UI_MainMenu; any
    /// other value shows them.
    /// </summary>
    public static int Option_Quality;
    public static int Option_Sound;
    public static int Option_TargetLock;
    public static ControllerSetting Option_ControllerType;
    public static NonVRSetting Option_VR;

    /// <summary>
    /// The wallet is read from ObscuredPrefs by UI_MainMenu.LoadStat and written back, all but
    /// itemBuyNumbers, by CoinUpdate.
    /// </summary>
    public static int ownCoin;
    public static int ownKey;
    public static int ownSpecialCoin;
    public static int playerScore;
    public static int itemBuyNumbers;

    public static int screenSizeGet;
    public static int screenSizeHeight;
    public static int screenSizeWidth;

    /// <summary>
    /// FanArtInfo shows this price and takes it from ownCoin on an unlock.
    /// </summary>
    public const int fanArtCoinPrice = 3000;
    public const int shopBuyKey = 1;
    public const int shopBuySpecialCoin = 1;
    // Coins of the billing products STBGold10k, STBGold150k and STBGold500k.
    public const int buyCoin1 = 10000;
    public const int buyCoin2 = 150000;
    public const int buyCoin3 = 500000;
    public const int itemBuyNumbersMax = 99;
}

public enum ControllerSetting { NONE, XBOXPAD }

public enum NonVRSetting { NONE, VR }
