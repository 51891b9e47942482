using UnityEngine;

/// <summary>
/// Shakes the object around its resting place for a while, then rests it there again.
/// </summary>
public class ObjectShake : MonoBehaviour {

    public float shakeAmount = 0.1f;

    float shakeTime;
    Vector3 restPosition;

    public void ShakingStart (float time) {
        if (shakeTime <= 0) {
            restPosition = transform.localPosition;
        }
        shakeTime = time;
    }

    void Update () {
        if (shakeTime <= 0) {
            return;
        }
        shakeTime -= Time.deltaTime;
        if (shakeTime > 0) {
            transform.localPosition = restPosition + new Vector3(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), 0f);
        } else {
            transform.localPosition = restPosition;
        }
    }
}
