using UnityEngine;

/// <summary>
/// The stage's lighting (object StageLightSet).
/// </summary>
public class Mode_StageLightSet : MonoBehaviour {

    public bool stageDark;
}
