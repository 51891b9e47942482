/*
 * Drives one numbered fan-art thumbnail. PriceInit runs from Start and is public, so it can be run
 * again. It reads a stored flag under "FanArt" plus the number, hides the lock and whitens the
 * artist label when the flag is above zero, and fills in the artist name. SelectFanArt plays a
 * page sound. It then either hands the number, name, flag and this component to
 * fanArtInfo.FanArtShow, or shows a need-coins caption through UI.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using SA.Common.Pattern;

public class FanArtSelect : MonoBehaviour {

    /// <summary>
    /// Serves both as the suffix of the stored key (7 reads "FanArt7") and as the index for the
    /// artist name.
    /// </summary>
    public int fanArtNumber;

    public UILabel artistNameLabel;

    string artistName;

    public GameObject fanArtLock;
    /// <summary>
    /// SelectFanArt reads this cached flag rather than storage, so it only reflects the state as of
    /// the last PriceInit.
    /// </summary>
    public int checkFanArtUnlock;

    public FanArtInfo fanArtInfo;

    public GameObject unlockEffect;

    public UI_MainMenu UI;

    // Use this for initialization
    void Start() {
        PriceInit();
    }

    public void PriceInit () {
        // The effect is hidden on every init, so a repeated PriceInit clears any effect shown
        // before.
        unlockEffect.SetActive(false);

        checkFanArtUnlock = ObscuredPrefs.GetInt(string.Format("FanArt{0}", fanArtNumber));
        if (checkFanArtUnlock > 0) {
            // The lock is only ever hidden here, never reshown, so it stays hidden after the first
            // unlocked read.
            fanArtLock.SetActive(false);
            artistNameLabel.color = Color.white;
        } else {
            artistNameLabel.color = Color.gray;
        }

        // Numbers run from 1 to 40; any number outside that range leaves artistName
        // unchanged, so the label shows whatever it held before, or nothing on first run.
        if (fanArtNumber == 1) artistName = "Artist 01";
        if (fanArtNumber == 2) artistName = "Artist 02";
        if (fanArtNumber == 3) artistName = "Artist 03";
        if (fanArtNumber == 4) artistName = "Artist 04";
        if (fanArtNumber == 5) artistName = "Artist 05";
        if (fanArtNumber == 6) artistName = "Artist 06";
        if (fanArtNumber == 7) artistName = "Artist 07";
        if (fanArtNumber == 8) artistName = "Artist 08";
        if (fanArtNumber == 9) artistName = "Artist 09";
        if (fanArtNumber == 10) artistName = "Artist 10";
        if (fanArtNumber == 11) artistName = "Artist 11";
        if (fanArtNumber == 12) artistName = "Artist 12";
        if (fanArtNumber == 13) artistName = "Artist 13";
        if (fanArtNumber == 14) artistName = "Artist 14";
        if (fanArtNumber == 15) artistName = "Artist 15";
        if (fanArtNumber == 16) artistName = "Artist 16";
        if (fanArtNumber == 17) artistName = "Artist 17";
        if (fanArtNumber == 18) artistName = "Artist 18";
        if (fanArtNumber == 19) artistName = "Artist 19";
        if (fanArtNumber == 20) artistName = "Artist 20";
        if (fanArtNumber == 21) artistName = "Artist 21";
        if (fanArtNumber == 22) artistName = "Artist 22";
        if (fanArtNumber == 23) artistName = "Artist 23";
        if (fanArtNumber == 24) artistName = "Artist 24";
        if (fanArtNumber == 25) artistName = "Artist 25";
        if (fanArtNumber == 26) artistName = "Artist 26";
        if (fanArtNumber == 27) artistName = "Artist 27";
        if (fanArtNumber == 28) artistName = "Artist 28";
        if (fanArtNumber == 29) artistName = "Artist 29";
        if (fanArtNumber == 30) artistName = "Artist 30";
        if (fanArtNumber == 31) artistName = "Artist 31";
        if (fanArtNumber == 32) artistName = "Artist 32";
        if (fanArtNumber == 33) artistName = "Artist 33";
        // Some later numbers reuse earlier names: 34 shows "Artist 32", 35 "Artist 04", 36 "Artist
        // 03" and 37 "Artist 18".
        if (fanArtNumber == 34) artistName = "Artist 32";
        if (fanArtNumber == 35) artistName = "Artist 04";
        if (fanArtNumber == 36) artistName = "Artist 03";
        if (fanArtNumber == 37) artistName = "Artist 18";
        if (fanArtNumber == 38) artistName = "Artist 34";
        if (fanArtNumber == 39) artistName = "Artist 35";
        if (fanArtNumber == 40) artistName = "Artist 36";

        artistNameLabel.text = artistName;
    }

    public void SelectFanArt() {
        MasterAudio.PlaySoundAndForget("UI_Page");
        // Holding the price is enough to open a locked picture; an unlocked picture opens
        // regardless of coins.
        if (Common.ownCoin >= Common.fanArtCoinPrice || checkFanArtUnlock > 0) {
            // The current stored flag and this component go along, so the shown picture knows
            // whether it is already unlocked.
            fanArtInfo.FanArtShow(fanArtNumber, artistName, checkFanArtUnlock, gameObject.GetComponent<FanArtSelect>());
        } else {
            UI.CaptionShow(Localization.Get("CapNeedCoin"));
        }
    }
}
