/*
 * Drives the battle screen's overlays: it shows the high-quality effect according to
 * Common.Option_Quality, shows a balloon text that hides itself after a delay, and shows the
 * enemy's name and hp on the enemy bar.
 */
using UnityEngine;

/// <summary>
/// Battle UI, on the GameManager object: loading screens, the player's balloon and the enemy's bar.
/// </summary>
public class UI_Controller : MonoBehaviour {

    public GameObject loadOn;
    public GameObject loadOff;
    public GameObject highEffect;

    public GameObject ballon;
    public UILabel ballonLabel;

    public GameObject enemyHpBar;
    public UILabel enemyNameLabel;
    public UILabel enemyHpLabel;

    public void OptionHigh () {
        highEffect.SetActive(Common.Option_Quality != 0);
    }

    public void BallonTextShow (string text, float time) {
        ballonLabel.text = text;
        ballon.SetActive(true);
        // BallonOff runs time seconds later through Invoke by name, so that method must keep its
        // name.
        Invoke("BallonOff", time);
    }

    void BallonOff () {
        ballon.SetActive(false);
    }

    public void EnemyHpUIUpdate (string enemyName, float hp, float maxHp) {
        enemyHpBar.SetActive(true);
        enemyNameLabel.text = enemyName;
        // hp 40 and maxHp 100 show as "40/100".
        enemyHpLabel.text = hp + "/" + maxHp;
    }
}
