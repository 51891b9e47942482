/*
 * Keeps the main menu's wallet labels in step with stored data and drives its timed overlays.
 * Start reads coins, keys and special coins from ObscuredPrefs into Common and shows them; other
 * scripts change Common and then call CoinUpdate to store and redraw. Captions and the upgrade
 * effect hide themselves after a delay, while the operator balloon stays until OperatorBallonOff.
 */
using UnityEngine;

/// <summary>
/// Main menu: its popups, the wallet on the stat labels, captions, the operator's balloon and effects.
/// </summary>
public class UI_MainMenu : MonoBehaviour {

    public GameObject shopPopMenu;
    public GameObject cameraArea;
    public GameObject upgradePopMenu;
    public GameObject armorPopMenu;
    public GameObject stagePopMenu;
    public GameObject challengePopMenu;
    public GameObject secretDocumentPopMenu;
    public GameObject fanartPopMenu;
    public GameObject missionPopMenu;
    public GameObject staffPopMenu;
    public GameObject staffPanel;
    public GameObject characterChangePanel;
    public GameObject menuButton;
    public GameObject loadOn;
    public GameObject loadOff;

    public bool buttonOnCheck;
    public bool alreadyPopMenu;

    public UILabel coinLabel;
    public UILabel keyLabel;
    public UILabel specialCoinLabel;
    public GameObject caption;
    public UILabel captionLabel;
    public GameObject operatorBallon;
    public UILabel operatorBallonLabel;
    public GameObject upgradeEffect;
    public GameObject highEffect;

    void Start () {
        LoadStat();
    }

    public void LoadStat () {
        Common.ownCoin = ObscuredPrefs.GetInt("Coin");
        Common.ownKey = ObscuredPrefs.GetInt("Key");
        Common.ownSpecialCoin = ObscuredPrefs.GetInt("SpecialCoin");
        // itemBuyNumbers is read here, but CoinUpdate does not write it back.
        Common.itemBuyNumbers = ObscuredPrefs.GetInt("itemBuyNumbers");
        StatShow();
    }

    public void CoinUpdate () {
        ObscuredPrefs.SetInt("Coin", Common.ownCoin);
        ObscuredPrefs.SetInt("Key", Common.ownKey);
        ObscuredPrefs.SetInt("SpecialCoin", Common.ownSpecialCoin);
        StatShow();
    }

    void StatShow () {
        coinLabel.text = "" + Common.ownCoin;
        // The key and special-coin labels put a localized word before the count, such as the
        // ItemKey text followed by " 3"; the coin label shows the bare number.
        keyLabel.text = Localization.Get("ItemKey") + " " + Common.ownKey;
        specialCoinLabel.text = Localization.Get("ItemMaterial") + " " + Common.ownSpecialCoin;
    }

    public void CaptionShow (string text) {
        captionLabel.text = text;
        caption.SetActive(true);
        // The caption hides 2 seconds later through Invoke by name; the upgrade effect below does
        // the same after 1 second.
        Invoke("CaptionOff", 2f);
    }

    void CaptionOff () {
        caption.SetActive(false);
    }

    public void OperatorBallonShow (string kind) {
        // The text is looked up under "Operator" plus kind, so kind "Hello" reads the key
        // OperatorHello.
        operatorBallonLabel.text = Localization.Get("Operator" + kind);
        operatorBallon.SetActive(true);
    }

    public void OperatorBallonOff () {
        operatorBallon.SetActive(false);
    }

    public void CharacterUpgradeEffectOn () {
        upgradeEffect.SetActive(true);
        Invoke("CharacterUpgradeEffectOff", 1f);
    }

    void CharacterUpgradeEffectOff () {
        upgradeEffect.SetActive(false);
    }

    public void OptionHigh () {
        highEffect.SetActive(Common.Option_Quality != 0);
    }

    public void StaffPopUpClose () {
        staffPanel.SetActive(false);
        cameraArea.SetActive(true);
    }

    public void Button_Quit () {
        alreadyPopMenu = false;
        menuButton.SetActive(true);
    }
}
