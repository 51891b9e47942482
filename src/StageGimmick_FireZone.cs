/*
 * Fire alarm zone that burns a player standing in it. OnTriggerStay counts fireTime down on each
 * physics call. At zero it hits the player for firePower, plays a bomb sound, shows a balloon line
 * chosen by character and restarts the countdown. firePower is set through SetFireZone.
 */
using UnityEngine;

/// <summary>
/// 스테이지 기믹 - 화염 비상벨
/// </summary>
public class StageGimmick_FireZone : MonoBehaviour {
  
  public float fireTime;
  public float fireKeepTime;
  public float fireTimeSpeed;

  public float firePower;

  private UI_Controller UI;

  private Player_Controller player;

  // Use this for initialization
  void Start () {
    
    player = GameObject.FindWithTag ("Player").GetComponent <Player_Controller>(); 
    UI = GameObject.Find("GameManager").GetComponent <UI_Controller>();

    // Start overwrites any inspector values: the first hit lands after 1.5 seconds in the zone,
    // then every 1.5 seconds while the player stays.
    fireTime = 1.5f; 
    fireKeepTime = fireTime;
    fireTimeSpeed = 1.0f;   
	}

  public void SetFireZone(float power){
    firePower = power;
  }

  void OnTriggerStay(Collider Get)
  {
    // The countdown only runs while the player is inside and not immune to fire. It is not reset
    // on leaving, so re-entering resumes where it stopped.
    if (Get.CompareTag("Player") && Common.GameProgress == true && Common.GameProgressPlayer == true && player.isFireDamageNone == false) 
    {
      if (fireTime <= 0) 
      {

        player.Hit(firePower, 0, "Eff_Bomb_01_Prefab", 2);  
        
        if (Common.Option_3DSound == 1) {
          MasterAudio.PlaySound3DAndForget ("Hit_SmallBomb", player.transform);
        } else {
          MasterAudio.PlaySoundAndForget ( "Hit_SmallBomb");
        }

        // Character ids 1 to 100 and 101 to 200 get different lines; other ids get no balloon.
        if( Common_CharacterDB.characterID >= 1 && Common_CharacterDB.characterID <= 100) {  
          UI.BallonTextShow(Localization.Get("FirePlayer01Text01"), 1.0f); 
        }
        if( Common_CharacterDB.characterID >= 101 && Common_CharacterDB.characterID <= 200) { 
          UI.BallonTextShow(Localization.Get("FirePlayer02Text01"), 1.0f); 
        }

        fireTime = fireKeepTime;
        
      } 
      else 
      {
        fireTime -= Time.deltaTime * fireTimeSpeed;
      }
    }
  }
}
