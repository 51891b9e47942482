/*
 * Keeps the player's hp, armor and sp and reacts to hits: Hit lowers hp and armor, clamped at 0,
 * sets isArmorBreak when armor runs out and clears Common.GameProgressPlayer when hp does, while
 * the other methods add sp, set animator triggers or switch the target lock that Commands' show
 * prints.
 */
using UnityEngine;

/// <summary>
/// The player (tag Player): hp, armor and sp, the hits it takes and the animator triggers they play.
/// </summary>
public class Player_Controller : MonoBehaviour {

    public float hp = 100f;
    public float armor = 100f;
    public float sp;
    public float mezDestroySp = 10f;

    public bool isSkillUse;
    public bool isArmorBreak;
    public bool evadeTiming;
    public bool armorBreakUnbeatable;
    public bool isFireDamageNone;
    public bool targetLock;

    public Animator anim;

    public void Hit (float power, float armorPower, string effect, int kind) {
        // hp 5 hit by power 10 gives 0, not -5, so the == 0 checks below catch it.
        hp = Mathf.Max(hp - power, 0f);
        armor = Mathf.Max(armor - armorPower, 0f);
        if (armor == 0) {
            isArmorBreak = true;
        }
        if (hp == 0) {
            Common.GameProgressPlayer = false;
        }
        PoolBoss.SpawnInPool(effect, transform.position, Quaternion.identity);
        // The trigger name carries the kind: kind 2 sets "Hit2".
        anim.SetTrigger("Hit" + kind);
    }

    public void MezDamageHit (float power, float spGet) {
        hp -= power;
        sp += spGet;
        anim.SetTrigger("Hit");
    }

    public void EvadeSucccess () {
        anim.SetTrigger("Evade");
    }

    public void AttackFail (int kind) {
        anim.SetTrigger("AttackFail" + kind);
    }

    public void MezObjectDestroyGetSp () {
        sp += mezDestroySp;
    }

    public void TargetLockOn () {
        targetLock = true;
    }

    public void TargetLockOff () {
        targetLock = false;
    }
}
