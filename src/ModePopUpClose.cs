using UnityEngine;

/// <summary>
/// Mode popup (stage, challenge, mission, staff): closing it is all that this code asks of it.
/// </summary>
public class ModePopUpClose : MonoBehaviour {

    public void ModePopUpCloseButton () {
        MasterAudio.PlaySoundAndForget("UI_Cancel");
        gameObject.SetActive(false);
    }
}
