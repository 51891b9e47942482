/*
 * One EMP alarm object. Until hacked, it stuns the player through MezDamageHit on a randomized
 * timer. Hits lower its hp, blink it red and update the enemy HP bar. At zero hp it explodes once,
 * reports how many Mez-tagged objects remain, and returns itself to the PoolBoss pool.
 * HackingSuccess switches it off for good by stopping the timer and dropping the Mez tag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// 스테이지 기믹 - EMP 비상벨 "오브젝트"
/// </summary>
public class StageGimmick_MezObject : MonoBehaviour {


  private string objectName;

  public float hp;
  public float maxHp;
  public float power ;  
	public float armorPower;
  public float spGet;
  public float mezTime;
  public float mezTimeKeep;

  public GameObject hitBlinkObject;
  public GameObject empEffect;
  public GameObject hackingEffect;

  public bool hacking;

  public GameObject sign; //해킹 표시 사인

  private ObjectShake shake;
  private Vector3 effectPoint;
  private Player_Controller player;

  private UI_Controller UI;
  private bool exlposion;

  private Renderer objectMat;

	// Use this for initialization
	void Start () {

    objectName = Localization.Get ("EMPDiffuser");
    player = GameObject.FindGameObjectWithTag ("Player").GetComponent <Player_Controller>();
    shake = gameObject.GetComponent <ObjectShake>();
    // Fixed once at Start, one unit above the object; hit and fail effects spawn here.
    effectPoint = new Vector3 (transform.position.x, transform.position.y + 1.0f, transform.position.z);

    UI = GameObject.Find("GameManager").GetComponent <UI_Controller>();

    objectMat = hitBlinkObject.GetComponent <Renderer>();
  }


  /// <summary>
  /// Turns both shader colors red for 0.2 seconds, then sets fixed values of white and 0.6 gray
  /// rather than restoring earlier ones.
  /// </summary>
  private IEnumerator HitMaterialBlink ()
  {
    objectMat.material.SetColor ("_Color", Color.red);
    objectMat.material.SetColor ("_HColor", Color.red);
    yield return new WaitForSeconds(0.2F);
    objectMat.material.SetColor ("_Color", new Color( 1f, 1f , 1f));
    objectMat.material.SetColor ("_HColor", new Color( 0.6f, 0.6f , 0.6f));
  }

  public void SetMezType (float currentHp , float currentPower, float currentMezTime, float currentSpGet)
  {
    hp = currentHp;
    maxHp = currentHp;
    spGet = currentSpGet;
    power = currentPower; 
    // The first attack comes after 0.7 to 2 times the base time; armorPower is not set here.
    mezTime = Random.Range(currentMezTime * 0.7f, currentMezTime * 2);
    mezTimeKeep = currentMezTime;
  }

  private void MezAttack() 
  {
    if (player.isSkillUse == false) 
    {
      player.MezDamageHit(power, spGet);
    }
  }

  /// <summary>
  /// Counts down only while the game runs and no skill is active. At zero it rerolls the wait and
  /// attacks; a base of 4 gives a next wait between 2.8 and 8 seconds.
  /// </summary>
  private void MezAttackTimeCheck ()
  {
    if (Common.GameProgress == true && Common.GameProgressPlayer == true) 
    {
      if (  player.isSkillUse == false) 
      {
        if (mezTime > 0) 
        {           
          mezTime -= Time.deltaTime;
        } 
        else if (mezTime <= 0) 
        {    
          mezTime = Random.Range(mezTimeKeep * 0.7f, mezTimeKeep * 2);
          MezAttack();
        }         
      } 
    }
  }

  void FixedUpdate()
	{
    if (hacking == false) 
    {
      MezAttackTimeCheck ();
    }
  }   


    
  public void HackingSuccess()
  {

    PoolBoss.SpawnInPool("Eff_CallRemoteBot_01_Prefab", transform.position, Quaternion.Euler (-90, 0, 0));

    hacking = true;
    empEffect.SetActive (false);
    hackingEffect.SetActive (true);
    sign.SetActive (false); 
    // Dropping the tag removes the object from the Mez count in Explosion and from the spawner's
    // overlap check.
    gameObject.tag = "Untagged";
    
    if (Common.Option_3DSound == 1) {
      MasterAudio.PlaySound3DAndForget ("Hit_Mine", this.transform);
    } else {
      MasterAudio.PlaySoundAndForget ("Hit_Mine");
    }
       
  }

  public void Hit(float power)
  {
    // Damage is truncated to a whole number first, so 12.7 removes 12.
    hp -= (int)power;

    StartCoroutine ("HitMaterialBlink");

    PoolBoss.SpawnInPool("Eff_HitCircle_01_Prefab", effectPoint, Quaternion.identity);  



		if (Common.Option_3DSound == 1) {
			MasterAudio.PlaySound3DAndForget ("Hit_Enemy3", this.transform );
		} else {
			MasterAudio.PlaySoundAndForget ("Hit_Enemy3");
		}

		
    if (hp > 0)
    {
      UI.EnemyHpUIUpdate(objectName, hp, maxHp);            
       
      shake.ShakingStart (0.3f);
    }
    else if (hp <= 0 && exlposion == false)
    {
      hp = 0;
      UI.EnemyHpUIUpdate(objectName, hp, maxHp);

      Explosion();
      exlposion = true;
    }
  }

  /// <summary>
  /// Reaction to an ineffective hit: hp is untouched and the player gets AttackFail(3).
  /// </summary>
  public void HitNothing()
  {    
    shake.ShakingStart(0.3f); 
    player.AttackFail(3);

    PoolBoss.SpawnInPool("Eff_AttackFail_Prefab", effectPoint, Quaternion.identity);

    StartCoroutine ("HitMaterialBlink");
  }
  
  void Explosion()
  {
    if (Common.GameProgress == true) 
    {
      PoolBoss.SpawnInPool("Eff_Bomb_01_Prefab", transform.position, Quaternion.Euler (-90, 0, 0));
      if (Common.Option_3DSound == 1) {
        MasterAudio.PlaySound3DAndForget ("Hit_Skill_GiantSpanner_Pop", this.transform);
      } else {
        MasterAudio.PlaySoundAndForget ("Hit_Skill_GiantSpanner_Pop");
      }
             
      // This object is still tagged Mez when counted, hence the minus one; with three found, two
      // remain.
      int mezLeft = GameObject.FindGameObjectsWithTag ("Mez").Length - 1;      
       
      player.MezObjectDestroyGetSp ();
           

      if (mezLeft <= 0) {
        UI.BallonTextShow (Localization.Get ("EMPPlayer01Text01"), 1.5f); 
      } else {
        UI.BallonTextShow (mezLeft + " " + Localization.Get ("EMPPlayer01Text02"), 1.5f);
      }

      // Returns the object to the pool instead of destroying it.
      PoolBoss.Despawn(transform);           

    }
  }

}
