/*
 * On Android, each Escape press closes only the topmost open window, checked in a fixed order:
 * first any active mode window in menuPopUp, then the option, staff, costume, upgrade, shop,
 * secret and fan-art panels, each through its own close method. Only when none of these is active
 * does the press toggle the quit popup. popUpCheck records whether that popup is showing.
 * PopUpClose and gameQuit are the popup's own close and quit actions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AndroidBackButton : MonoBehaviour
{
    [Header("<<<     팝업창")]
    public GameObject backButtonPopUp;
    public bool popUpCheck;

    [Header("")]
    [Header("<<<     화면 내 창")]
    // 모드 선택 창 끄기용 배열
    public GameObject[] menuPopUp;
    public GameObject optionPanel;
    public Option optionPopUp;
    public GameObject staffPanel;
    public UI_MainMenu staffPopUp;
    public GameObject costumeBuyPanel;
    public ChangeCharacterCostumeInfo costumeBuyPopUp;
    public GameObject upgradeBuyPanel;
    public CharacterUpGradePopInfo upgradeBuyPopUp;
    public GameObject shopBuyPanel;
    public ShopItemInfo shopBuyPopUp;
    public GameObject secretBuyPanel;
    public SecretDocumentInfo secretBuyPopUp;
    public GameObject fanartBuyPanel;
    public FanArtInfo fanartBuyPopUp;

    public void gameQuit()                                   // 게임종료
    {
        Application.Quit();
    }

    public void PopUpClose()
    {
        backButtonPopUp.SetActive(false);
        popUpCheck = false;        
    }

    public void OnApplicationFocus(bool check)
    {
    }

    void Update()
    {
        if(Application.platform == RuntimePlatform.Android)
        {
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                // The first active entry wins, and the return stops the press here. If two mode
                // windows are open, the later one stays until the next press.
                for(int i = 0; i < menuPopUp.Length; i++)
                {
                    if (menuPopUp[i].activeInHierarchy)
                    {
                        // Only the window at slot 3 also calls staffPopUp.Button_Quit before its
                        // normal close, so the element order set for menuPopUp matters.
                        if (i == 3)
                        {
                            staffPopUp.Button_Quit();
                        }
                        menuPopUp[i].GetComponent<ModePopUpClose>().ModePopUpCloseButton();
                        return;
                    }
                }

                // The order of these checks sets the priority. For example, if the option and shop
                // panels are both active, this press closes only the option panel.
                if(optionPanel.activeInHierarchy)
                {
                    optionPopUp.Button_ClosePopUp();
                    return;
                }
                if (staffPanel.activeInHierarchy)
                {
                    staffPopUp.StaffPopUpClose();
                    return;
                }
                if (costumeBuyPanel.activeInHierarchy)
                {
                    costumeBuyPopUp.Button_Close();
                    return;
                }
                if (upgradeBuyPanel.activeInHierarchy)
                {
                    upgradeBuyPopUp.Button_ClosePopUp();
                    return;
                }
                if(shopBuyPanel.activeInHierarchy)
                {
                    shopBuyPopUp.Button_ClosePopUp();
                    return;
                }
                if (secretBuyPanel.activeInHierarchy)
                {
                    secretBuyPopUp.Button_Close();
                    return;
                }
                if (fanartBuyPanel.activeInHierarchy)
                {
                    fanartBuyPopUp.Button_Close();
                    return;
                }
                // Reached only with no window open, so repeated presses alternate between hiding
                // and showing the quit popup.
                if (popUpCheck)
                {
                    backButtonPopUp.SetActive(false);
                    popUpCheck = false;
                    return;
                }

                backButtonPopUp.SetActive(true);
                popUpCheck = true;
            }
        }
    }

}
