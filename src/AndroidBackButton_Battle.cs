/*
 * During battle on Android, Escape first skips an active conversation, then closes an open option
 * panel, and otherwise opens the options popup. Losing app focus also opens the options.
 * PopUpClose hides the back popup, shows conversationPanel2 again if a skip was done by Escape,
 * and resumes time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AndroidBackButton_Battle : MonoBehaviour
{
    public GameObject backButtonPopUp;
    public bool popUpCheck;

    public GameObject conversationPanel;
    public GameObject conversationPanel2;

    public GameObject optionPanel;
    public Option optionPopUp;

    public Conversation cs;
    bool conversationCheck;

    void Start()
    {
        // This replaces any cs assigned beforehand with the Conversation found on
        // conversationPanel or its parents, so conversationPanel must be set.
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

        // conversationCheck is set only by the Escape skip branch and is cleared below, so this
        // reshows the panel once per skip.
        if(conversationCheck)
        {
            conversationPanel2.SetActive(true);
        }
        
        conversationCheck = false;
        Time.timeScale = 1;
    }

    public void OnApplicationFocus(bool check)
    {
        // A false value means the app lost focus, for example when it goes to the background.
        if (!check)
        {
            optionPopUp.OptionPopUp();
        }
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
                if (optionPanel.activeInHierarchy)
                {
                    optionPopUp.Button_ClosePopUp();
                    return;
                }
                optionPopUp.OptionPopUp();
                popUpCheck = true;
            }
        }
    }

}
