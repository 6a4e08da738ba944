/*
 * Tests of the protobuf profile save, the object pool and the buff system. Saves are checked by a
 * Reset and restart over the same data folder. Pool and buffs are driven directly inside a running
 * game.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using ZendaRa;
using ZendaRa.StrategyGameKit;

// Protobuf saves, the object pool and the buff system.
public class KitTests : GameTest
{
    /// <summary>
    /// A pool component type, passed to GetObjectFromPool, that counts how often InitOnce runs on
    /// one object.
    /// </summary>
    class InitCounter : PoolObject
    {
        public int inits;
        public override void InitOnce() => inits++;
    }

    [Fact]
    public void ProfileListsAndOwnedItemsAreReadBackFromTheirProtobufFiles()
    {
        StartGame();
        Data.profileData.UnLockSkillIdList = new List<string> { "1014", "1015" };
        Data.profileData.UsingArrowIdList = new List<string> { "1003" };
        Data.profileData.KillMonsterNum = 9;
        Data.profileData.Coin = 0;
        Data.profileData.CurrWeaponId = Data.profileData.CurrTowerId = "2";
        Data.helmetDataList[1].Own = Data.scarfDataList[2].Own = Data.weaponDataList[3].Own = true;
        // The file already holds the new kill count right after the assignment, with no explicit
        // save call.
        Assert.Equal(9, ProFileDataProtobuf.Parser.ParseFrom(File.ReadAllBytes(Path.Combine(DataDir, "ProfileData_1.bytes"))).KillMonsterNum);

        Reset();
        StartGame();
        Assert.Equal(new[] { "1014", "1015" }, Data.profileData.UnLockSkillIdList);
        Assert.Equal(new[] { "1003" }, Data.profileData.UsingArrowIdList);
        Assert.Equal(9, Data.profileData.KillMonsterNum);
        Assert.Equal((0, "2", "2"), (Data.profileData.Coin, Data.profileData.CurrWeaponId, Data.profileData.CurrTowerId));
        // Helmet 0 stays unowned, so only the items set above were written as owned.
        Assert.Equal((false, true, true, true), (Data.helmetDataList[0].Own, Data.helmetDataList[1].Own, Data.scarfDataList[2].Own, Data.weaponDataList[3].Own));
    }

    [Fact]
    public void TheProfileKeepsItsIdAndAUsingListAssignedBackToItself()
    {
        StartGame();
        ProfileData profile = Data.profileData;
        profile.UsingSkillIdList.Add("1014");
        // The lists are changed in place and then assigned back to themselves. The test expects
        // that assignment to save them.
        profile.UsingSkillIdList = profile.UsingSkillIdList;
        profile.UsingArrowIdList.Add("1003");
        profile.UsingArrowIdList = profile.UsingArrowIdList;

        Reset();
        StartGame();
        Assert.Equal("1", Data.profileData.id);
        Assert.Equal(new[] { "1014" }, Data.profileData.UsingSkillIdList);
        Assert.Equal(new[] { "1003" }, Data.profileData.UsingArrowIdList);
    }

    [Fact]
    public void PoolReusesAReturnedObjectInitsItOnceAndSkipsADestroyedOne()
    {
        StartGame();
        const string path = "View/FightScene/Day_item";
        ResourceManager pool = ResourceManager.Instance;
        GameObject a = pool.GetObjectFromPool(path, true, 5, typeof(InitCounter));
        Assert.NotNull(a.GetComponent<DayItemManager>());
        // Returning the same object twice, and returning null, must be harmless.
        pool.ReturnObjectToPool(a);
        pool.ReturnObjectToPool(a);
        pool.ReturnObjectToPool(null);
        Assert.False(a.activeSelf);

        Assert.Same(a, pool.GetObjectFromPool(path, true, 5, typeof(InitCounter)));
        Assert.True(a.activeSelf);
        // Reuse must not run InitOnce again, so the count stays at 1.
        Assert.Equal(1, a.GetComponent<InitCounter>().inits);
        // The pool is empty again, so a second object is built with its own count of 1.
        GameObject b = pool.GetObjectFromPool(path, true, 5, typeof(InitCounter));
        Assert.NotSame(a, b);
        Assert.Equal(1, b.GetComponent<InitCounter>().inits);

        pool.ReturnObjectToPool(b);
        // The object is destroyed while it sits in the pool. After Unity's deferred destroy, a get
        // must hand out a live object and not the destroyed one.
        Object.Destroy(b);
        Run("wait 0.02");
        GameObject c = pool.GetObjectFromPool(path, true, 5, typeof(InitCounter));
        Assert.True(c != null && c != b);
    }

    /// <summary>
    /// The target is both the source and the receiver of the buff.
    /// </summary>
    static void Buff(BuffData data, Character target) => BuffSystem.Instance.AddBuff(data, target, target, new AttackData(), target.transform);

    static bool FireballFlying() => Object.FindObjectsOfType<Projectile>().Any(p => p.name.StartsWith("fireball") && p.gameObject.activeInHierarchy);

    [Fact]
    public void CureSilenceAndReduceDamageActOnTheFightersOfAnArcadeFight()
    {
        StartGame();
        Run("click HomePoint/Arcade", "wait 1", "click Day_item#1", "wait 6");
        Character hero = Data.dataUnion.mainCharacter;
        Character tower = Object.FindObjectsOfType<Character>().Single(c => c.CharacterType == CharacterType.Tower);

        // Cure with AddHealth heals at once and then every interval.
        hero.Blood = 50;
        // Buff 3001 is expected to heal 10 at once and 10 more after one interval: 50, 60, 70.
        Buff(Data.buffDataDictionary["3001"], hero);
        Run("wait 0.02");
        Assert.Equal(60, hero.Blood);
        Run("wait 1.1");
        Assert.Equal(70, hero.Blood);
        hero.GetComponent<BuffCure>().DirectDestroy();

        // DontAttack: a wizard casts nothing while silenced.
        Character mage = Spawn("104", 6.5f);
        // DontAttack lasts 12 seconds, longer than the 7-second loop below.
        Buff(new BuffData { buffType = BuffType.DontAttack, value = new[] { 0 }, duration = 12, interval = 1 }, mage);

        // ReduceDamage absorbs half of each sword blow on the hero; the tower takes it whole.
        float heroBefore = hero.Blood, towerBefore = tower.Blood;
        Buff(Data.buffDataDictionary["3002"], hero);
        // 14 waits of 0.5 seconds give 7 seconds of combat, checking the silence at each step.
        for (int i = 0; i < 14; i++)
        {
            Run("wait 0.5");
            Assert.True(mage.isDontAttack && !FireballFlying());
        }
        Assert.True(towerBefore - tower.Blood >= 10);
        // The hero's loss must be exactly half of the tower's loss under the same blows.
        Assert.Equal((towerBefore - tower.Blood) / 2, heroBefore - hero.Blood);

        // The silence ends about 12 seconds after it began, so within 6 more seconds the wizard
        // must launch a fireball.
        WaitFor(FireballFlying, 6);
        Assert.False(mage.isDontAttack);
    }
}
