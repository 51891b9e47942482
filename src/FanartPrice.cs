/*
 * Shows the shared fan-art coin price in a label once, at start.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class FanartPrice : MonoBehaviour {

    public UILabel price;

	// Use this for initialization
	void Start () {
        price.text = "" + Common.fanArtCoinPrice;

	}
}
