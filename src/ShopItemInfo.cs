/*
 * Drives the shop's purchase confirmation popup. ShopInfoSet fills its labels, stores the chosen
 * item type and price, and opens the popup over a black fade with pad input blocked. BuyItem
 * charges the stored price, grants the matching currency, refreshes stats and price labels, and
 * closes the popup. Real-money coin packs skip the popup and call SetBuyCoin then BuyItem
 * directly, so they cost zero coins. Common.buttonTwiceDont is set by BuyItem and cleared only by
 * ClosePopUpPanel, which runs 0.3 seconds after Button_ClosePopUp, so one purchase is accepted per
 * popup cycle.
 */
using UnityEngine;

/// <summary>
/// 상점 구매 정보 표시
/// </summary>
public class ShopItemInfo : MonoBehaviour {
	
  public GameObject ShopBuyPopUp;
  public UILabel itemName;
  public UILabel itemEffect;
  public GameObject blackFade;
  /// <summary>
  /// Coin amount that BuyItem subtracts; it keeps the value from the last ShopInfoSet or SetBuyCoin
  /// call.
  /// </summary>
  private int itemPrice;
  public UI_MainMenu UI;
  /// <summary>
  /// Shop buttons whose 2D colliders SetShopBtnsState toggles, so taps are ignored while a store
  /// purchase is pending.
  /// </summary>
  public GameObject[] shopbtns;
  private string  itemType;
  
  /// <summary>
  /// An unmatched type leaves itemType and itemPrice as they were, yet the popup still opens.
  /// Example: ("Key", 6000) shows the key text followed by "(+" and Common.shopBuyKey, and readies
  /// a 6000-coin charge.
  /// </summary>
  public void ShopInfoSet(string type, int price)
  {
    if(type == "Key")
    {
      itemType = type;
      itemName.text = Localization.Get("ItemKey") + " " + Localization.Get("Purchase");
      itemEffect.text =  Localization.Get("ShopItemKey") + " (+" + Common.shopBuyKey + ")"; 
      itemPrice = price;
    }  

    if(type == "SpecialCoin")
    {
      itemType = type;
      itemName.text = Localization.Get("ItemMaterial") + " " + Localization.Get("Purchase");
      itemEffect.text =  Localization.Get("ShopItemSpecialCoin") + " (+" + Common.shopBuySpecialCoin +")"; 
      itemPrice = price;
    } 

    if(type == "Coin")
    {
      itemType = type;
      itemName.text = Localization.Get("ItemCoin") + " " + Localization.Get("Purchase");
      itemEffect.text =  Localization.Get("ShopItemCoin") + " (+" + Common.shopBuySpecialCoin +")"; 
      itemPrice = price;
    } 

    if(type == "Money1")
    {
      itemType = type;
      itemName.text = Localization.Get("ItemCoin") + " " + Localization.Get("Purchase");
      itemEffect.text =  Localization.Get("ShopItemCoin") + " (+" + Common.buyCoin1 +")"; 
      itemPrice = price;
    }
    if(type == "Money2")
    {
      itemType = type;
      itemName.text = Localization.Get("ItemCoin") + " " + Localization.Get("Purchase");
      itemEffect.text =  Localization.Get("ShopItemCoin") + " (+" + Common.buyCoin2 +")"; 
      itemPrice = price;
    }
    if(type == "Money3")
    {
      itemType = type;
      itemName.text = Localization.Get("ItemCoin") + " " + Localization.Get("Purchase");
      itemEffect.text =  Localization.Get("ShopItemCoin") + " (+" + Common.buyCoin3 +")"; 
      itemPrice = price;
    }
    // Hides the shop list and blocks pad control while the popup is up; Button_ClosePopUp undoes
    // both.
    UI.shopPopMenu.SetActive (false);

    UI.OperatorBallonShow ("Shop");       
    Common.dontControlPad = true;
    UI.cameraArea.SetActive(false); 
    blackFade.SetActive(true);
    ShopBuyPopUp.SetActive(true);
  }

  public void SetShopBtnsState (bool state){

      for(int i = 0; i < shopbtns.Length; i++)
      {
          shopbtns[i].GetComponent<Collider2D>().enabled = state; 
      }
  }
  public void SetBuyCoin(string type)
  {      
      itemType = type;
      // A price of zero makes BuyItem's coin deduction do nothing for packs paid through the
      // store.
      itemPrice = 0;
  }

  public void BuyItem()
  {
    // Set at the end of a purchase and cleared by ClosePopUpPanel, so a second tap before the
    // popup finishes closing buys nothing.
    if(!Common.buttonTwiceDont)
    {
      MasterAudio.PlaySoundAndForget("UI_Buy");

      // The deduction comes before the grant. With itemPrice 6000 and type Key, ownCoin drops by
      // 6000 and ownKey rises by Common.shopBuyKey.
      Common.ownCoin -= itemPrice;

      if(itemType == "Key") 
      { 
        Common.ownKey += Common.shopBuyKey; 
      }
      if(itemType == "SpecialCoin") 
      { 
        Common.ownSpecialCoin += Common.shopBuySpecialCoin; 
      }

      if(itemType == "Money1") 
      { 
        Common.ownCoin += Common.buyCoin1; 
      }

      if(itemType == "Money2") 
      { 
        Common.ownCoin += Common.buyCoin2; 
      }

      if(itemType == "Money3") 
      { 
        Common.ownCoin += Common.buyCoin3; 
      }

      UI.CoinUpdate();

      // Refreshes stats and every shop price label after the balance changes.
      UpgradeInstall(); 

      Button_ClosePopUp();

      UI.OperatorBallonOff ();

      GameObject.FindWithTag("Player").GetComponent<Player_Controller>().anim.SetTrigger ("IncreaseStat");  
    
      UI.CaptionShow(Localization.Get("CapSuccessItem"));

      UI.CoinUpdate();

      Common.dontControlPad = false; 

      // Counts purchases up to Common.itemBuyNumbersMax and saves the count to ObscuredPrefs; once
      // the max is reached the count stops changing.
      if(Common.itemBuyNumbers < Common.itemBuyNumbersMax)
      {
        Common.itemBuyNumbers += 1;        
        ObscuredPrefs.SetInt("itemBuyNumbers", Common.itemBuyNumbers); 
      }

      Common.buttonTwiceDont = true;
    }
  }


  /// <summary>
  /// BroadcastMessage only reaches active objects. The upgrade, armor and shop menus are therefore
  /// switched on just long enough for their PriceInfoInit handlers under Anchor_Right to run, then
  /// switched off again.
  /// </summary>
  private void UpgradeInstall()
  {
    UI.LoadStat();
              
    UI.CharacterUpgradeEffectOn();
         
    UI.upgradePopMenu.SetActive(true);
    UI.armorPopMenu.SetActive(true);
    UI.shopPopMenu.SetActive(true);

    GameObject.Find("Anchor_Right").BroadcastMessage ("PriceInfoInit");

    UI.armorPopMenu.SetActive(false);
    UI.upgradePopMenu.SetActive(false);
    UI.shopPopMenu.SetActive(false);
  }

  public void Button_ClosePopUp()
  {
    MasterAudio.PlaySoundAndForget("UI_Cancel");      

    // The reverse tweens play during the 0.3 second delay before ClosePopUpPanel deactivates the
    // objects.
    Invoke ("ClosePopUpPanel", 0.3f);              

    UI.cameraArea.SetActive(true);            
    Common.dontControlPad = false;
    blackFade.GetComponent<TweenAlpha>().PlayReverse();      
    ShopBuyPopUp.GetComponent<TweenPosition>().PlayReverse(); 
    ShopBuyPopUp.GetComponent<TweenAlpha>().PlayReverse();
    UI.OperatorBallonOff ();
 }

  public void ClosePopUpPanel ()
  {
    blackFade.SetActive(false);
    ShopBuyPopUp.SetActive(false);  
    // Turns the tweens that Button_ClosePopUp reversed back to forward, ready for the next
    // opening.
    blackFade.GetComponent<TweenAlpha>().PlayForward();      
    ShopBuyPopUp.GetComponent<TweenAlpha>().PlayForward(); 
    ShopBuyPopUp.GetComponent<TweenPosition>().PlayForward(); 

    Common.buttonTwiceDont = false;

    UI.shopPopMenu.SetActive(true);
  }

}
