using UnityEngine;

/// <summary>
/// Secret document buy popup: closing it is all that this code asks of it.
/// </summary>
public class SecretDocumentInfo : MonoBehaviour {

    public void Button_Close () {
        MasterAudio.PlaySoundAndForget("UI_Cancel");
        gameObject.SetActive(false);
    }
}
