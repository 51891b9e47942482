/*
 * In a conversation scene on Android, Escape skips the active conversation. Otherwise it toggles
 * the back popup, which freezes the game by setting timeScale to 0 when opened. PopUpClose hides
 * the popup, restores timeScale to 1, and shows conversationPanel2 again if the conversation panel
 * is still active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AndroidBackButton_Conversation : MonoBehaviour
{
    public GameObject backButtonPopUp;
    public bool popUpCheck;

    public GameObject conversationPanel;
    public GameObject conversationPanel2;
    public Conversation cs;

    bool conversationCheck;

    void Start()
    {
        cs = conversationPanel.GetComponentInParent<Conversation>();
    }
    
    public void gameQuit()                                   // 게임종료
    {
        Application.Quit();
    }

    public void PopUpClose()
    {
        backButtonPopUp.SetActive(false);
        popUpCheck = false;

        if (conversationPanel.activeInHierarchy)
        {
            conversationPanel2.SetActive(true);
        }

        conversationCheck = false;
        Time.timeScale = 1;
    }

    public void OnApplicationFocus(bool check)
    {
    }

    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if(conversationPanel.activeInHierarchy)
                {
                    cs.ConversationSkip();
                    conversationCheck = true;
                    return;
                }
                
                // The first press opens the popup and pauses the game, and the next press closes
                // it through PopUpClose.
                if (!popUpCheck)
                {
                    backButtonPopUp.SetActive(true);
                    popUpCheck = true;
                    Time.timeScale = 0;
                }
                else
                {
                    PopUpClose();
                }
            }
        }
    }

}
