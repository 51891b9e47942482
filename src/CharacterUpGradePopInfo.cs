using UnityEngine;

/// <summary>
/// Character upgrade buy popup: closing it is all that this code asks of it.
/// </summary>
public class CharacterUpGradePopInfo : MonoBehaviour {

    public void Button_ClosePopUp () {
        MasterAudio.PlaySoundAndForget("UI_Cancel");
        gameObject.SetActive(false);
    }
}
