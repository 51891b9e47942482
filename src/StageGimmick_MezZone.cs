/*
 * Holds the stats of a gravity barrier zone. SetMezType rolls mezTime between 0.7 and 2 times the
 * given base and keeps the base, power and armor power, leaving spGet as set in the inspector.
 */
using UnityEngine;

/// <summary>
/// 스테이지 기믹 - 중력 장벽
/// </summary>
public class StageGimmick_MezZone : MonoBehaviour {
  public float power;  
  public float armorPower;
  public float spGet;

  public float mezTime;
  public float mezTimeKeep;

  public void SetMezType (float currentMezTime , float currentPower, float currentArmorPower)
  {
    mezTime = Random.Range(currentMezTime * 0.7f, currentMezTime * 2);
    mezTimeKeep = currentMezTime;
    power = currentPower;
    armorPower = currentArmorPower;    
  }

}
