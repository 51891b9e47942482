/*
 * Spinning electric bar obstacle that damages the player on contact. FixedUpdate turns it about
 * the Y axis unless the player is using a skill. OnTriggerEnter either lets a timed evade succeed
 * or hits the player, then ignores further contacts for 0.3 seconds through hitCheck and
 * HitCheckOff. A red light is switched on in dark stages.
 */
using UnityEngine;

/// <summary>
/// 스테이지 기믹 - 전류 장애물
/// </summary>
public class StageGimmick_ElectronicBar : MonoBehaviour {
  private Player_Controller player;

  public float power;
	public float armorPower;

  public float gimmickRotateSpeed = 5.0f;

  public GameObject redLight;
  private Mode_StageLightSet stageLightSetting;

  private ObjectShake shakeStart;

  private bool hitCheck;


  void Start () {

    player = GameObject.FindGameObjectWithTag("Player").GetComponent <Player_Controller>(); 
    shakeStart = gameObject.GetComponent <ObjectShake> ();  

      // The red light depends on StageLightSet only when that object exists; otherwise it stays as
      // set in the scene.
      if (GameObject.Find("StageLightSet") != null) 
      {
        stageLightSetting = GameObject.Find("StageLightSet").GetComponent <Mode_StageLightSet>(); 
        if (stageLightSetting.stageDark == true) 
        {
          redLight.SetActive (true); 
        }
      }

	}

  void FixedUpdate () 
  {


    if (player.isSkillUse == false) 
    {
          // Inside FixedUpdate, Time.deltaTime is the fixed step, so the bar turns
          // gimmickRotateSpeed degrees per second; with 5 that is 5 degrees a second.
          transform.Rotate(0, 1 * Time.deltaTime * gimmickRotateSpeed, 0);
    }
	}

  private void HitCheckOff ()                
  {
    hitCheck = false;
  }

  private void OnTriggerEnter(Collider Get)
  {
    // Contacts are ignored while the game is stopped, the player's armor is broken, a skill is
    // active, or the 0.3 second lockout is running.
    if (Common.GameProgress == true &&   player.isArmorBreak == false && player.isSkillUse == false 
        && hitCheck == false) 
    {
      if(Get.CompareTag ("Player") && player.isSkillUse == true){
        return;
      }
      if(Get.CompareTag ("Player") && player.evadeTiming == true){
        player.EvadeSucccess();
      }     
      else if(Get.CompareTag ("Player") && player.evadeTiming == false && player.armorBreakUnbeatable == false)
      {
        MasterAudio.PlaySoundAndForget ("Hit_Player");   
        shakeStart.ShakingStart(0.2f); 
        player.Hit(power, armorPower, "Eff_HitCircle_01_Prefab", 1);  

        hitCheck = true;
        // Clears hitCheck after 0.3 seconds so repeated trigger entries during one shake count
        // once.
        Invoke("HitCheckOff", 0.3f);   
      }
    }
  }
}
