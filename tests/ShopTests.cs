/*
 * Covers the shop: item labels, the billing connection, coin packs bought through the in-app
 * purchase client, buying keys and special coins with coins, and the cap on the purchase count.
 */
using UnityEngine;

public class ShopTests : GameTest
{
    /// <summary>
    /// Treats the first coin pack's Collider2D enabled flag as whether the shop buttons accept
    /// taps.
    /// </summary>
    static bool ButtonsOn()
    {
        return Get<Collider2D>("ShopMoney1").enabled;
    }

    [Fact]
    public void ShopListsItemsConnectsBillingAndACoinPackComesBackUnpaid()
    {
        Start();
        Play("load Scene_MainMenu");
        Assert.Equal("6000", Get<UILabel>("ShopKeyPrice").text);
        Assert.Equal("+150000 " + Localization.Get("ItemCoin"), Get<UILabel>("ShopMoney2Name").text);
        Assert.Equal("19.99$", Get<UILabel>("ShopMoney3Price").text);
        Assert.True(UM_InAppPurchaseManager.Client.IsConnected);
        Assert.True(ButtonsOn());
        // A pack that was not bought comes back not paid. The buttons stay disabled until a 0.1 s
        // wait, and no coins are added.
        Play("send ShopMoney1 ShopItemBuySelect");
        Assert.Contains("billing: STBGold10k not paid", Printed);
        Assert.False(ButtonsOn());
        Play("wait 0.1");
        Assert.True(ButtonsOn());
        Assert.Equal(0, Common.ownCoin);
        Assert.Equal(0, ObscuredPrefs.GetInt("Coin"));
    }

    [Fact]
    public void AProductMarkedBoughtIsConsumedForItsCoins()
    {
        Start();
        Play("load Scene_MainMenu");
        // Marks the product as already owned. Selecting it consumes the product and adds 150000
        // coins with no billing message.
        UM_InAppPurchaseManager.Client.MarkBoughtForTest("STBGold150k");
        Play("send ShopMoney2 ShopItemBuySelect");
        Assert.False(UM_InAppPurchaseManager.Client.IsProductPurchased("STBGold150k"));
        Assert.Equal(150000, ObscuredPrefs.GetInt("Coin"));
        Assert.DoesNotContain("billing:", Printed);
    }

    [Fact]
    public void BuyingAKeySpendsCoinsCountsThePurchaseAndCloses()
    {
        ObscuredPrefs.SetInt("Coin", 10000);
        // Language 1 is English, matching the stored value that ChangeEng writes.
        ObscuredPrefs.SetInt("Option_Language", 1);
        Start();
        // Setting up a Key purchase at 6000 fills the buy popup in English and hides the shop
        // menu.
        Play("load Scene_MainMenu", "send ShopItemInfo ShopInfoSet Key 6000");
        Assert.Equal("Key Purchase", Get<UILabel>("ShopBuyItemName").text);
        Assert.Equal("Key bundle (+1)", Get<UILabel>("ShopBuyItemEffect").text);
        Assert.False(Shown("ShopPopMenu"));
        // 10000 − 6000 leaves 4000. One key and one counted purchase are stored, and the Player
        // plays IncreaseStat. After 0.4 s the popup closes back to the shop menu.
        Play("send ShopItemInfo BuyItem");
        Assert.Equal(4000, ObscuredPrefs.GetInt("Coin"));
        Assert.Equal(1, ObscuredPrefs.GetInt("Key"));
        Assert.Equal(1, ObscuredPrefs.GetInt("itemBuyNumbers"));
        Assert.Equal("4000", Get<UILabel>("Coin").text);
        Assert.Equal("Purchase complete", Get<UILabel>("Caption").text);
        Assert.Contains("animator Player: IncreaseStat", Printed);
        Play("wait 0.4");
        Assert.False(Shown("ShopBuyPopUp"));
        Assert.True(Shown("ShopPopMenu"));
    }

    [Fact]
    public void BuyItemIgnoresASecondPressUntilClosedAndCapsTheCount()
    {
        ObscuredPrefs.SetInt("Coin", 20000);
        // The count starts one below the maximum. The first buy spends 20000 − 5000 = 15000, gives
        // one special coin and brings the count to the maximum. The second press is ignored
        // because the popup has not closed yet.
        ObscuredPrefs.SetInt("itemBuyNumbers", Common.itemBuyNumbersMax - 1);
        Start();
        Play("load Scene_MainMenu", "send ShopItemInfo ShopInfoSet SpecialCoin 5000", "send ShopItemInfo BuyItem", "send ShopItemInfo BuyItem");
        Assert.Equal(15000, Common.ownCoin);
        Assert.Equal(1, Common.ownSpecialCoin);
        Assert.Equal(Common.itemBuyNumbersMax, ObscuredPrefs.GetInt("itemBuyNumbers"));
        // Once closed, another buy spends 5000 more, down to 10000, but the count stays at the
        // maximum.
        Play("wait 0.4", "send ShopItemInfo ShopInfoSet SpecialCoin 5000", "send ShopItemInfo BuyItem");
        Assert.Equal(10000, Common.ownCoin);
        Assert.Equal(Common.itemBuyNumbersMax, ObscuredPrefs.GetInt("itemBuyNumbers"));
    }
}
