/*
 * Tests battle-stage gimmicks by driving the game through GameTest's scripted Play commands, then
 * checking the player's stats, UI labels and the Printed log. Every test calls Battle first, which
 * sets the sound option, starts, loads Scene_Battle, sends Escape and caches the player
 * controller. Later Play calls advance time or trigger contacts one after another, so the order of
 * those calls decides each expected value.
 */
using System.Linq;
using UnityEngine;
using UnityChan;

public class StageTests : GameTest
{
    /// <summary>
    /// Stays null until Battle runs, so each test must call Battle before reading it.
    /// </summary>
    Player_Controller player;

    void Battle()
    {
        // Written before Start so it is in place when the scene loads.
        ObscuredPrefs.SetInt("Option_Sound", 1);
        Start();
        Play("load Scene_Battle", "key Escape");
        player = Get<Player_Controller>("Player");
    }

    [Fact]
    public void ElectronicBarTurnsAndItsContactHitsThePlayerOrCountsAnEvade()
    {
        Battle();
        var bar = Any("ElectronicBar").transform;
        Play("wait 1");
        // After one second of play the bar has turned away from zero yaw.
        Assert.True(bar.rotation.eulerAngles.y > 0);
        Play("touch ElectronicBar");
        // One contact takes hp from 100 to 90 and leaves armor at 80.
        Assert.Equal(90f, player.hp);
        Assert.Equal(80f, player.armor);
        Assert.Contains("sound Hit_Player", Printed);
        Assert.Contains("spawn Eff_HitCircle_01_Prefab", Printed);
        Assert.Contains("animator Player: Hit1", Printed);
        // The hit knocks the bar off (3, 0, 0), and within 0.4 s it is back there.
        Assert.NotEqual(new Vector3(3f, 0f, 0f), bar.position);
        Play("wait 0.4");
        Assert.Equal(new Vector3(3f, 0f, 0f), bar.position);
        // With evadeTiming set, the next contact plays Evade and hp stays at 90.
        player.evadeTiming = true;
        Play("touch ElectronicBar");
        Assert.Contains("animator Player: Evade", Printed);
        Assert.Equal(90f, player.hp);
    }

    [Fact]
    public void ElectronicBarHitsOncePerThreeTenthsAndStandsStillDuringASkill()
    {
        Battle();
        // Two contacts at the same moment count once (100 to 90); after 0.3 s another lands (80).
        Play("touch ElectronicBar", "touch ElectronicBar");
        Assert.Equal(90f, player.hp);
        Play("wait 0.3", "touch ElectronicBar");
        Assert.Equal(80f, player.hp);
        // While a skill is in use the bar keeps its yaw and deals no damage.
        player.isSkillUse = true;
        var turned = Any("ElectronicBar").transform.rotation.eulerAngles.y;
        Play("wait 1", "touch ElectronicBar");
        Assert.Equal(turned, Any("ElectronicBar").transform.rotation.eulerAngles.y);
        Assert.Equal(80f, player.hp);
    }

    [Fact]
    public void FireZoneBurnsThePlayerEveryOneAndAHalfSeconds()
    {
        Battle();
        // SetFireZone 7 sets the burn to 7. Contact for 1.4 s deals nothing, but 0.2 s more
        // crosses 1.5 s: 100 to 93, then 86 after another 1.6 s.
        Play("send FireZone SetFireZone 7", "touch FireZone 1.4");
        Assert.Equal(100f, player.hp);
        Play("touch FireZone 0.2");
        Assert.Equal(93f, player.hp);
        Assert.Contains("sound Hit_SmallBomb", Printed);
        Assert.Contains("animator Player: Hit2", Printed);
        Assert.Equal(Localization.Get("FirePlayer01Text01"), Get<UILabel>("Ballon").text);
        Play("touch FireZone 1.6");
        Assert.Equal(86f, player.hp);
    }

    [Theory]
    [InlineData(100, "FirePlayer01Text01")]
    [InlineData(101, "FirePlayer02Text01")]
    [InlineData(201, null)]
    public void FireZoneBalloonDependsOnTheCharactersRange(int character, string key)
    {
        // Set before Battle. 100 and 101 get different balloon keys and 201 gets none. With no
        // SetFireZone, a burn costs 5 (100 to 95).
        Common_CharacterDB.characterID = character;
        Battle();
        Play("touch FireZone 1.6");
        Assert.Equal(95f, player.hp);
        Assert.Equal(key != null, Shown("Ballon"));
        if (key != null) Assert.Equal(Localization.Get(key), Get<UILabel>("Ballon").text);
    }

    static GameObject[] EmpObjects()
    {
        // EMP objects are found by their "Mez" tag.
        return GameObject.FindGameObjectsWithTag("Mez");
    }

    [Fact]
    public void EmpSpawnerSpawnsTheNumberAskedAwayFromTheCentreAndApart()
    {
        Battle();
        // The first argument is the count. The second is each object's hp, as the "/20" labels
        // below show.
        Play("send MezSpawner SetMezType 6 20 1 5 5 10", "wait 3");
        var spots = EmpObjects().Select(o => o.transform.position).ToList();
        Assert.Equal(6, spots.Count);
        foreach (var a in spots)
        {
            Assert.InRange(System.Math.Abs(a.x), 2.5f, 11f);
            Assert.InRange(System.Math.Abs(a.z), 2.5f, 11f);
            // The filter skips a itself, so every other spot must lie more than 4 units away in
            // the x-z plane.
            foreach (var b in spots.Where(b => !b.Equals(a)))
            {
                Assert.True(System.Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.z - b.z) * (a.z - b.z)) > 4);
            }
        }
    }

    [Fact]
    public void EmpObjectAttacksLosesHpToHitsAndExplodesAtZero()
    {
        Battle();
        // After 4.5 s the object has attacked: hp below 100 and sp at least 10.
        Play("send MezSpawner SetMezType 1 20 1 5 5 10", "wait 4.5");
        Assert.True(player.hp < 100f);
        Assert.True(player.sp >= 10f);
        // A 15 hit on 20 hp leaves 5. The next one shows 0/20 rather than -10, explodes the object
        // and adds 10 sp.
        Play("send StageGimmick_MezObject_01_Prefab Hit 15");
        Assert.Equal("5/20", Get<UILabel>("EnemyHp").text);
        Assert.Equal(Localization.Get("EMPDiffuser"), Get<UILabel>("EnemyName").text);
        var sp = player.sp;
        Play("send StageGimmick_MezObject_01_Prefab Hit 15");
        Assert.Equal("0/20", Get<UILabel>("EnemyHp").text);
        Assert.Contains("sound Hit_Skill_GiantSpanner_Pop", Printed);
        Assert.Contains("spawn Eff_Bomb_01_Prefab", Printed);
        Assert.Equal(Localization.Get("EMPPlayer01Text01"), Get<UILabel>("Ballon").text);
        Assert.Empty(EmpObjects());
        Assert.Equal(sp + 10f, player.sp);
    }

    [Fact]
    public void EmpExplosionCountsTheObjectsLeftHackingStopsOneAndAMissFails()
    {
        Battle();
        Play("send MezSpawner SetMezType 2 10 1 5 5 10", "wait 1");
        Play("send StageGimmick_MezObject_01_Prefab Hit 10");
        // Two objects were spawned and one exploded, so the balloon reports 1 left.
        Assert.Equal("1 " + Localization.Get("EMPPlayer01Text02"), Get<UILabel>("Ballon").text);
        var hp = player.hp;
        Play("send StageGimmick_MezObject_01_Prefab HitNothing");
        Assert.Contains("animator Player: AttackFail3", Printed);
        Assert.Contains("spawn Eff_AttackFail_Prefab", Printed);
        // Hacking removes the remaining object with no hp loss since before the miss.
        Play("send StageGimmick_MezObject_01_Prefab HackingSuccess", "wait 4.5");
        Assert.Empty(EmpObjects());
        Assert.True(Shown("HackingEffect"));
        Assert.False(Shown("HackingSign"));
        Assert.Equal(hp, player.hp);
    }

    [Fact]
    public void GravityBarrierDrawsItsTimeAndKeepsItsPowers()
    {
        Battle();
        // Arguments map to mezTimeKeep 2, power 5 and armorPower 3. mezTime is drawn between 1.4
        // and 4.
        Play("send MezZone SetMezType 2 5 3");
        var zone = Get<StageGimmick_MezZone>("MezZone");
        Assert.InRange(zone.mezTime, 1.4f, 4f);
        Assert.Equal(2f, zone.mezTimeKeep);
        Assert.Equal(5f, zone.power);
        Assert.Equal(3f, zone.armorPower);
    }

    [Fact]
    public void SpringColliderDrawsAGreenWireSphereWhenSelected()
    {
        Battle();
        // The radius is set before selecting so the gizmo line reports 0.8.
        Get<SpringCollider>("SpringCollider").radius = 0.8f;
        Play("select SpringCollider");
        Assert.Contains("gizmo green wire sphere at (0.0, 1.2, 0.0) radius 0.8", Printed);
    }
}
