/*
 * Shows one fan art's popup and unlocks the picture for coins: FanArtShow fills and opens the
 * popup and keeps the picture's number and select script, which Button_Buy later uses to store the
 * unlock under "FanArt" plus the number, save the wallet and refresh that picture, so FanArtShow
 * must run first.
 */
using UnityEngine;

/// <summary>
/// Fan-art popup: the picture's artist, and for a locked picture its unlock at Common.fanArtCoinPrice.
/// </summary>
public class FanArtInfo : MonoBehaviour {

    public GameObject popUp;
    public UILabel artistNameLabel;
    public UILabel priceLabel;
    public GameObject buyButton;
    public UI_MainMenu UI;

    int fanArtNumber;
    FanArtSelect fanArtSelect;

    public void FanArtShow (int number, string artistName, int unlock, FanArtSelect select) {
        fanArtNumber = number;
        fanArtSelect = select;
        artistNameLabel.text = artistName;
        priceLabel.text = "" + Common.fanArtCoinPrice;
        // The buy button shows only when unlock is 0 or less, so unlock 1 hides it.
        buyButton.SetActive(unlock <= 0);
        popUp.SetActive(true);
    }

    public void Button_Buy () {
        MasterAudio.PlaySoundAndForget("UI_Buy");
        Common.ownCoin -= Common.fanArtCoinPrice;
        ObscuredPrefs.SetInt(string.Format("FanArt{0}", fanArtNumber), 1);
        UI.CoinUpdate();
        fanArtSelect.PriceInit();
        fanArtSelect.unlockEffect.SetActive(true);
        buyButton.SetActive(false);
    }

    public void Button_Close () {
        MasterAudio.PlaySoundAndForget("UI_Cancel");
        popUp.SetActive(false);
    }
}
