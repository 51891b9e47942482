using UnityEngine;

/// <summary>
/// Title screen (object Title): the episode's name in the current language.
/// </summary>
public class UI_Title : MonoBehaviour {

    public UILabel episodeNameLabel;

    void Start () {
        ChangeEpisodeName();
    }

    public void ChangeEpisodeName () {
        episodeNameLabel.text = Localization.Get("EpisodeName");
    }
}
