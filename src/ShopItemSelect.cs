/*
 * Backs one shop button. itemName picks its label and price. Tapping the button either routes a
 * coin purchase into ShopItemInfo or, for the Money1 to Money3 packs, runs an in-app purchase
 * through UM_InAppPurchaseManager. A successful store purchase reaches
 * OnPurchaseFlowFinishedAction, which maps the product id to a pack type, calls SetBuyCoin so no
 * coins are charged, and then calls BuyItem to grant the coins. Shop buttons are disabled when a
 * purchase starts and re-enabled by the purchase and connection callbacks.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 상점 구매 아이템 선택
/// </summary>
public class ShopItemSelect : MonoBehaviour {

  // Dictionaries
  private static Dictionary<string, int> priceList_KR;
  private static Dictionary<string, int> priceList_US;

  /// <summary>
  /// Must be one of the type strings that ShopItemInfo and PriceInfoInit check, such as Key,
  /// SpecialCoin, Coin or Money1 to Money3; any other value leaves the name and price labels
  /// unchanged.
  /// </summary>
  public string itemName;
  public int priceCoin;
  public int priceSpecialCoin;

	public GameObject itemLock;

	public UILabel coinPriceLabel;

	public UILabel itemNameLabel;

  public ShopItemInfo shopInfo;

	public UI_MainMenu UI;

  /// <summary>
  /// The purchase and connection callbacks are only hooked when billing is not yet connected; Start
  /// then connects.
  /// </summary>
  private void Awake()
  {
    if (!UM_InAppPurchaseManager.Client.IsConnected) 
      {
        UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;

        UM_InAppPurchaseManager.Client.OnServiceConnected += OnConnectFinished;
      }
  }

 private void Start()
  {
    PriceInfoInit();

        // Connects after the labels are set. OnBillingConnectFinishedAction unhooks itself after
        // the first result.
        if (!UM_InAppPurchaseManager.Client.IsConnected) {
          UM_InAppPurchaseManager.Client.OnServiceConnected += OnBillingConnectFinishedAction;
          UM_InAppPurchaseManager.Client.Connect();
        }
  }

  /// <summary>
  /// ShopItemInfo.UpgradeInstall also reaches this method by name through BroadcastMessage after
  /// each purchase, so renaming it stops that refresh. Money packs keep priceCoin at 100 but show a
  /// dollar price, because the store charges them and they are granted through SetBuyCoin at zero
  /// coins.
  /// </summary>
  public void PriceInfoInit()
  {
    if (itemName == "Key") 
    {
      itemNameLabel.text = Localization.Get ("ShopItemKey") + "";
      priceCoin = 6000;
      coinPriceLabel.text = priceCoin + "";
    }

    if (itemName == "SpecialCoin") 
    {
      itemNameLabel.text = Localization.Get ("ShopItemSpecialCoin") + "";
      priceCoin = 5000;
      coinPriceLabel.text = priceCoin + "";
    }

    if (itemName == "Coin") 
    {
      itemNameLabel.text = Localization.Get ("ShopItemCoin") + "";
      priceCoin = 5000;
      coinPriceLabel.text = priceCoin + "";
    }
             
    if (itemName == "Money1") 
    {
      itemNameLabel.text = "+" + Common.buyCoin1 + " " + Localization.Get ("ItemCoin");
      priceCoin = 100;                     
      coinPriceLabel.text = "0.99$"; 
    }
    if (itemName == "Money2") 
    {
      itemNameLabel.text = "+" + Common.buyCoin2 + " " + Localization.Get ("ItemCoin");
      priceCoin = 100;                     
      coinPriceLabel.text = "9.99$"; 
    }
    if (itemName == "Money3") 
    {
      itemNameLabel.text = "+" + Common.buyCoin3 + " " + Localization.Get ("ItemCoin");
      priceCoin = 100;                     
      coinPriceLabel.text = "19.99$"; 
    }


    // Every call ends with the item unlocked and a white price label, whatever itemName was.
    itemLock.SetActive(false);
    coinPriceLabel.color = Color.white;
  }     

  public void ShopItemBuySelect()
  {

    MasterAudio.PlaySoundAndForget ("UI_Page");
    
    // A product the store still reports as purchased is consumed and granted at once instead of
    // being bought again.
    if(itemName == "Money1") 
    {
          if(UM_InAppPurchaseManager.Client.IsProductPurchased("STBGold10k")) {
            UM_InAppPurchaseManager.Client.Consume("STBGold10k");
            shopInfo.SetBuyCoin("Money1");
            shopInfo.BuyItem();
          } else {
            UM_InAppPurchaseManager.Client.Purchase("STBGold10k");
          }
        }

    if(itemName == "Money2") 
    {
        if(UM_InAppPurchaseManager.Client.IsProductPurchased("STBGold150k")){
            UM_InAppPurchaseManager.Client.Consume("STBGold150k");
            shopInfo.SetBuyCoin("Money2");
            shopInfo.BuyItem();
          } else {
            UM_InAppPurchaseManager.Client.Purchase("STBGold150k");
          }
        }

    if(itemName == "Money3") 
    {
        if(UM_InAppPurchaseManager.Client.IsProductPurchased("STBGold500k")) {
            UM_InAppPurchaseManager.Client.Consume("STBGold500k");
            shopInfo.SetBuyCoin("Money3");
            shopInfo.BuyItem();
          } else {
            UM_InAppPurchaseManager.Client.Purchase("STBGold500k");
          }
        }
   
    // Runs for every item; the buttons come back on through OnPurchaseFlowFinishedAction or the
    // connection handlers.
    shopInfo.SetShopBtnsState(false);
  }

   private void OnConnectFinished(UM_BillingConnectionResult result) 
  {
    shopInfo.SetShopBtnsState(true);
  }

    private void OnPurchaseFlowFinishedAction(UM_PurchaseResult result) 
    {

        // The handler is removed while it runs and added back at the end, so it stays hooked for
        // later purchases.
        UM_InAppPurchaseManager.Client.OnPurchaseFinished -= OnPurchaseFlowFinishedAction;

        if(result.isSuccess) {
            // SetBuyCoin must run before BuyItem so that itemType is the bought pack and itemPrice
            // is zero.
            switch(result.product.id) 
            {
                case "STBGold10k":
                  shopInfo.SetBuyCoin("Money1");
                 break;
                case "STBGold150k":
                  shopInfo.SetBuyCoin("Money2");
                 break;
                case "STBGold500k":
                  shopInfo.SetBuyCoin("Money3");
                  break;
            }
            
            shopInfo.BuyItem();
        }

        // Buttons are re-enabled whether the purchase succeeded or not.
        shopInfo.SetShopBtnsState(true);

        UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
    }


    private void OnBillingConnectFinishedAction(UM_BillingConnectionResult result) 
    {

        // Unhooks itself so only the first connection result is handled; the buttons are enabled
        // either way.
        UM_InAppPurchaseManager.Client.OnServiceConnected -= OnBillingConnectFinishedAction;

        if(result.isSuccess) {
            Debug.Log("Connected");
        } else {
            Debug.Log("Failed to connect");
        }

        shopInfo.SetShopBtnsState(true);
    }


			
}
