using UnityEngine;

/// <summary>
/// A stage's conversation: its panels stay shown while it runs, and the stage waits for it.
/// </summary>
public class Conversation : MonoBehaviour {

    public GameObject[] panels;

    public void ConversationSkip () {
        for (int i = 0; i < panels.Length; i++) {
            panels[i].SetActive(false);
        }
        Common.GameProgress = true;
        Common.GameProgressPlayer = true;
    }
}
