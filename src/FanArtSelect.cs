using DarkTonic.MasterAudio;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using SA.Common.Pattern;

public class FanArtSelect : MonoBehaviour {

    public int fanArtNumber;

    public UILabel artistNameLabel;

    string artistName;

    public GameObject fanArtLock;
    public int checkFanArtUnlock;

    public FanArtInfo fanArtInfo;

    public GameObject unlockEffect;

    public UI_MainMenu UI;

    // Use this for initialization
    void Start() {
        PriceInit();
    }

    public void PriceInit () {
        unlockEffect.SetActive(false);

        string s;
        s = string.Format("FanArt{0}", fanArtNumber);
        // A stored value above zero means this picture is already unlocked; zero or below keeps
        // the lock visible and the name greyed.
        checkFanArtUnlock = ObscuredPrefs.GetInt(s);
        if (checkFanArtUnlock > 0) {
            fanArtLock.SetActive(false);
            artistNameLabel.color = Color.white;
        } else {
            artistNameLabel.color = Color.gray;
        }

        // Numbers run from 1 to 39 in step; any number outside that range leaves artistName
        // unchanged, so the label shows whatever it held before, or nothing on first run.
        int i;
        i = 1;
        if (fanArtNumber == i) artistName = "Artist 01";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 02";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 03";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 04";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 05";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 06";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 07";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 08";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 09";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 10";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 11";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 12";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 13";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 14";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 15";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 16";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 17";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 18";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 19";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 20";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 21";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 22";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 23";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 24";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 25";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 26";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 27";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 28";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 29";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 30";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 31";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 32";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 33";
        i += 1;
        // From 34 to 37 the names repeat earlier artists, so several pictures can share one
        // artist.
        if (fanArtNumber == i) artistName = "Artist 32";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 04";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 03";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 18";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 34";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 35";
        i += 1;
        if (fanArtNumber == i) artistName = "Artist 36";

        artistNameLabel.text = artistName;
    }

    public void SelectFanArt() {
        MasterAudio.PlaySoundAndForget("UI_Page");
        // Holding the price is enough to open a locked picture; an unlocked picture opens
        // regardless of coins.
        if (Common.ownCoin >= Common.fanArtCoinPrice || checkFanArtUnlock > 0) {
            // The unlock state and this component go along so the info panel can show the right
            // view and refresh this entry after an unlock.
            fanArtInfo.FanArtShow(fanArtNumber, artistName, checkFanArtUnlock, gameObject.GetComponent<FanArtSelect>());
        } else {
            UI.CaptionShow(Localization.Get("CapNeedCoin"));
        }
    }
}
