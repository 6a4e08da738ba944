/*
 * Drives whole fights end to end. Each test starts the game and often edits the shared stage, NPC
 * or buff tables before entering, so that a day spawns chosen opponents on chosen lanes. It then
 * plays through GameTest's scripted clicks, touches and waits, and asserts on profile data, the
 * data union and HUD texts. Strike, Fling, Buff and Kill skip aiming and put an exact attack,
 * projectile, buff or death on a chosen character, while Shoot goes through the touch controls.
 * Hero, Tower and Opponents are looked up again on every use, so they follow restarts and kills.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using ZendaRa;
using ZendaRa.StrategyGameKit;

public class FightTests : GameTest
{
    /// <summary>
    /// This is read from the data union on each use, so after a restart it names the new hero
    /// rather than the one cached by a test.
    /// </summary>
    static Character Hero => Data.dataUnion.mainCharacter;
    /// <summary>
    /// First throws when no tower is in the scene, so this is only usable once a fight has been
    /// entered.
    /// </summary>
    static Character Tower => Object.FindObjectsOfType<Character>().First(c => c.CharacterType == CharacterType.Tower);
    /// <summary>
    /// Only opponents with Blood above 0 count, so a killed one leaves this list at once, even
    /// while its body is still in the scene. The list is a fresh snapshot, and Opponents[0] is
    /// whichever one FindObjectsOfType returns first.
    /// </summary>
    static List<Character> Opponents => Object.FindObjectsOfType<Character>().Where(c => c.CharacterType == CharacterType.Opponent && c.Blood > 0).ToList();

    /// <summary>
    /// For example, Enter("Day_item#2") runs "click HomePoint/Arcade", "click Day_item#2", "wait
    /// 3.5". Rush goes through HomePoint/Rush with a zero wait in place of a day click. Both paths
    /// end with the 3.5 s wait for the field to build.
    /// </summary>
    void Enter(string button = "Day_item#1") => Run(button == "Rush" ? "click HomePoint/Rush" : "click HomePoint/Arcade", button == "Rush" ? "wait 0" : "click " + button, "wait 3.5");

    // Stage 100 + day with its lanes and opponents set by the test; Day1 is stage 101.
    static StageData Day1(int[] lanes, params string[] npcs) => Day(1, lanes, npcs);

    /// <summary>
    /// This edits the StageData object stored in the shared dictionary in place, so the change only
    /// takes effect if made before Enter builds the fight.
    /// </summary>
    static StageData Day(int day, int[] lanes, params string[] npcs)
    {
        // The key is the text of 100 + day, so day 3 reads entry "103".
        StageData s = Data.stageDataDictionary["" + (100 + day)];
        s.monsterAppearPos = lanes;
        // The chained assignment gives all three pools the same array, so whichever pool the
        // spawner draws from yields only the chosen NPCs.
        s.monsterPoolConfig1 = s.monsterPoolConfig2 = s.monsterPoolConfig3 = npcs;
        return s;
    }

    // A drag from where the finger lands shoots the other way: to "200 310" a flat arrow falls on the
    // ground lane near x 1.5; to Up it flies high over the field.
    const string Up = "200 200";

    /// <summary>
    /// The touch begins at 300 300 and ends at the target. The default target gives a drag of
    /// (-100, +10), so the shot goes the opposite way, (+100, -10). Up gives a drag of (-100,
    /// -100), so the shot goes (+100, +100).
    /// </summary>
    void Shoot(string to = "200 310", float wait = 1) => Run("touch 300 300 began", "touch " + to + " moved", "touch " + to + " ended", "wait " + wait);

    Character ShootFirstOpponent(string to = "200 310")
    {
        // Only opponents left of x 2 are in reach of the flat default arrow, which lands near x
        // 1.5. The target is picked before shooting because a killed opponent drops out of
        // Opponents.
        WaitFor(() => Opponents.Any(c => c.transform.position.x < 2));
        Character target = Opponents.First(c => c.transform.position.x < 2);
        Shoot(to);
        return target;
    }

    // A kill as a burn or a tower skill gives it: no body part is named.
    static void Kill(Character c)
    {
        // Blood is zeroed first so Opponents drops the victim at once. The zero-damage hit from
        // Hero credits the kill to the player without naming a body part.
        c.Blood = 0;
        c.Kill(new DamageInfo(Hero, 0, new AttackData()));
    }

    [Fact]
    public void ArcadeDayBuildsTheFieldSpawnsInThreeLanesAndCountsWavesDown()
    {
        StartGame();
        // A pass count of 9 lies above the three kills made here, so the day is not won and the
        // wave counter can be checked.
        Day1(new[] { 0, 1, 2 }, "101").passCondition = 9;
        Enter();
        Assert.Equal("STAGE:1", Text("FightView/StageProcess"));
        Assert.Equal("WAVE: 2", Text("FightView/Wave"));
        // A precision of 3 means the distance must round to 0 at three decimals. The hero stands
        // 1.95 above the tower.
        Assert.Equal(0, (Tower.transform.position - new Vector3(-5.24f, -3.32f, 0)).magnitude, 3);
        Assert.Equal(0, (Hero.transform.position - new Vector3(-5.24f, -1.37f, 0)).magnitude, 3);
        Assert.Equal(100, Hero.Blood);

        WaitFor(() => Opponents.Count == 3);
        // Sorting by height maps the three lanes to bottom, middle and top. The middle lane is
        // only checked within a band.
        float[] ys = Opponents.Select(c => c.transform.position.y).OrderBy(y => y).ToArray();
        Assert.Equal(-3.34f, ys[0], 3);
        Assert.InRange(ys[1], -1.2f, -0.2f);
        Assert.Equal(1.8f, ys[2], 3);
        Assert.NotNull(Find("BowPlatform1"));

        Opponents.ForEach(Kill);
        // Killing the whole first wave and waiting lets the counter step from 2 to 1. The expected
        // texts are compared exactly, spacing included.
        Run("wait 2.5");
        Assert.Equal("WAVE:1", Text("FightView/Wave"));
    }

    [Fact]
    public void ATapDoesNotShootButADragAndReleaseKillsTheOpponentAndCounts()
    {
        StartGame();
        Enter();
        // A tap with no movement and a one-pixel drag must both leave the shot count at 0.
        Run("touch 300 300 began", "touch 300 300 ended", "wait 0.5");
        Run("touch 300 300 began", "touch 301 301 moved", "touch 301 301 ended", "wait 0.5");
        Assert.Equal(0, Data.profileData.TotalShotNum);

        int coins = Data.profileData.Coin;
        Character target = ShootFirstOpponent();
        Assert.True(target.Blood <= 0);
        Assert.Equal(1, Data.profileData.TotalShotNum);
        Assert.Equal(1, Data.profileData.HitTargetNum);
        // One kill of opponent 101 pays 10 coins, and the HUD coin text must show the same total.
        Assert.Equal(coins + 10, Data.profileData.Coin);
        Assert.Equal("" + (coins + 10), Text("FightView/coinbackground/Text"));
    }

    [Fact]
    public void RushCountsKillsWithoutEndKeepsTheBestAndGrowsOpponents()
    {
        StartGame();
        // Rush is stage entry "1000". It is tuned before Enter so only NPC 101 spawns, on lane 2,
        // which makes the growth checked below appear within the waits.
        StageData rush = Data.stageDataDictionary["1000"];
        rush.healthIntervalTime = 1;
        rush.monsterAppearPos = new[] { 2 };
        rush.monsterPoolConfig3 = new[] { "101" };
        Enter("Rush");
        Assert.Equal("KILLED:0", Text("FightView/Wave"));
        for (int i = 0; i < 3; i++)
        {
            WaitFor(() => Opponents.Count > 0);
            Kill(Opponents[0]);
        }
        // In rush the wave text counts kills, and with no kill goal there is no end screen however
        // many die.
        Assert.Equal("KILLED:3", Text("FightView/Wave"));
        WaitFor(() => Opponents.Any(c => c.MaxBlood > 10 && c.Blood == c.MaxBlood));
        Assert.Null(Find("EndView"));

        Kill(Hero);
        Run("wait 1");
        // The end screen writes "Killed" where the HUD writes "KILLED". The run's kills are shown,
        // and the best is stored in RushKillCount.
        Assert.Equal("Killed:3", Text("EndView/background/CoinText"));
        Assert.Equal(3, Data.profileData.RushKillCount);
        Run("click EndView/background/Control", "wait 3");
        WaitFor(() => Opponents.Count > 0);
        Kill(Opponents[0]);
        Kill(Hero);
        Run("wait 1");
        Assert.Equal("Killed:1", Text("EndView/background/CoinText"));
        // The second run ends with 1 kill, yet the stored best stays 3, so only a higher count
        // replaces it.
        Assert.Equal(3, Data.profileData.RushKillCount);
    }

    [Fact]
    public void SkillArrowsUseStockThenCoinsAndAreRefusedWithNeither()
    {
        StartGame();
        Data.profileData.StormSkillNum = 1;
        Enter();
        Assert.Equal("x1", Text("Skill1/count"));
        // The skill's coin price is shown with a fraction, "22.5", while coins are whole numbers.
        Assert.Equal("22.5", Text("Skill2/CostTips"));
        int coins = Data.profileData.Coin;

        Run("click FightView/Skill1");
        Assert.True(Shown("Skill1/UI_Left_Up"));
        Shoot(Up, 0.5f);
        // The first storm shot uses the one arrow in stock and costs no coins. The attack type
        // then goes back to normal and the price tip appears, since the stock is gone.
        Assert.Equal(0, Data.profileData.StormSkillNum);
        Assert.Equal(coins, Data.profileData.Coin);
        Assert.Equal("1", Text("Skill1/Image/Text"));
        Assert.Equal(SkillAttackType.NormalAttack, Data.dataUnion.currSkillAttackType);
        Assert.True(Shown("Skill1/CostTips"));

        // The 2 s wait lets the "1" cooldown run out before the skill is picked again.
        Run("click FightView/Skill1", "wait 2");
        Shoot(Up);
        // With no stock left, the storm shot costs 15 coins, and the storm type stays selected
        // afterwards.
        Assert.Equal(coins - 15, Data.profileData.Coin);
        Assert.Equal(SkillAttackType.StormAttack, Data.dataUnion.currSkillAttackType);

        Data.profileData.Coin = 14;
        Run("wait 2");
        Shoot(Up);
        Assert.Equal(14, Data.profileData.Coin);
        // With 14 coins, below the price of 15, the shot still fires and counts as the third shot,
        // but no coins are taken.
        Assert.Equal(3, Data.profileData.TotalShotNum);

        // Skill2 costs 22.5 and there is no fire stock, so the click is refused: the type stays
        // storm and Skill2 is not highlighted.
        Run("click FightView/Skill2");
        Assert.Equal(SkillAttackType.StormAttack, Data.dataUnion.currSkillAttackType);
        Assert.False(Shown("Skill2/UI_Left_Up"));
    }

    [Theory, InlineData("101"), InlineData("102"), InlineData("103"), InlineData("104"), InlineData("105"), InlineData("106"), InlineData("107")]
    public void EachKindOfOpponentHurtsTheHeroOrTheTower(string npc)
    {
        StartGame();
        StageData day = Day1(new[] { 2 }, npc);
        day.passCondition = 9;
        day.monsterNumPerWave = new[] { 1 };
        Enter();
        // Each NPC comes alone, one per wave, on the ground lane. The test passes once the
        // combined health of hero and tower falls below 200.
        WaitFor(() => Hero.Blood + Tower.Blood < 200, 20);
    }

    [Fact]
    public void TowerSkillsHealShieldAndKillAllThenCoolDown()
    {
        StartGame();
        Data.profileData.UnLockSkillIdList.AddRange(new[] { "1014", "1015", "1016" });
        Data.profileData.UsingSkillIdList.AddRange(new[] { "1014", "1015", "1016" });
        Day1(new[] { 2 }, "101").passCondition = 9;
        Enter();
        Assert.True(Shown("SpecialSkill3") && Enabled("SpecialSkill3"));

        Hero.Blood = 50;
        Run("click SpecialSkill1", "wait 1.5");
        // The heal adds 20, from 50 to 70. After 1.5 s the button shows an 8 s cooldown and is
        // disabled.
        Assert.Equal(70, Hero.Blood);
        Assert.Equal("8", Text("SpecialSkill1/Image/Text"));
        Assert.False(Enabled("SpecialSkill1"));
        Run("click SpecialSkill1", "wait 0.1");
        // A click during the cooldown is ignored, so the countdown text is unchanged.
        Assert.Equal("8", Text("SpecialSkill1/Image/Text"));

        Run("click SpecialSkill2");
        // The shield shows the Defence object and adds a BuffReduceDamage component to the hero.
        Assert.True(Find("player/collider/Defence").activeSelf);
        Assert.NotNull(Hero.GetComponent<BuffReduceDamage>());

        WaitFor(() => Opponents.Count == 2);
        int coins = Data.profileData.Coin;
        Run("click SpecialSkill3", "wait 0.5");
        Assert.Empty(Opponents);
        // Kill-all removes both opponents and pays 10 coins each, 20 in all.
        Assert.Equal(coins + 20, Data.profileData.Coin);

        Run("wait 9");
        Assert.True(Enabled("SpecialSkill1"));
        // Once the cooldown ends, the button is enabled again and its countdown text is empty.
        Assert.Equal("", Text("SpecialSkill1/Image/Text"));
    }

    [Fact]
    public void WinningShowsTheRewardUnlocksTheNextDayAndNextPlaysIt()
    {
        StartGame();
        Day1(new[] { 2 }, "101").passCondition = 1;
        Enter();
        int coins = Data.profileData.Coin;
        ShootFirstOpponent();
        Run("wait 3");
        Assert.Equal(LTLocalization.GetText("82"), Text("EndView/background/Image/Tittle"));
        Assert.Equal("150", Text("EndView/background/CoinText"));
        // Coins rise by the kill's 10 plus the 150 reward. Progress moves to 102, which unlocks
        // day 2.
        Assert.Equal(coins + 10 + 150, Data.profileData.Coin);
        Assert.Equal(102, Data.profileData.CurrStageProcess);

        Run("click EndView/background/Control", "wait 3");
        Assert.Null(Find("EndView"));
        Assert.Equal("STAGE:2", Text("FightView/StageProcess"));
        // Next skips the menu and plays day 2 with the hero back at full health.
        Assert.Equal(100, Hero.Blood);

        // Choosing day 2 from the menu after quitting also lands on stage 2.
        Run("click FightView/Pause", "click PauseView/quit", "wait 2", "click HomePoint/Arcade", "click Day_item#2", "wait 3");
        Assert.Equal("STAGE:2", Text("FightView/StageProcess"));
    }

    // Day 1 with opponents that hit hard, up to the lose screen.
    void Lose()
    {
        StartGame();
        // Raising NPC 101's attack to 100 makes the hero die quickly, and up to 40 is allowed for
        // the end screen to appear.
        Data.npcDataDictionary["101"].attack = 100;
        Enter();
        WaitFor(() => Find("EndView") != null, 40);
    }

    [Fact]
    public void DyingShowsDefeatAndRetryPlaysTheSameDayAgain()
    {
        Lose();
        Assert.Equal(LTLocalization.GetText("83"), Text("EndView/background/Image/Tittle"));
        Assert.Equal(LTLocalization.GetText("161"), Text("EndView/background/CoinText"));
        Assert.Equal(LTLocalization.GetText("152"), Text("EndView/background/Control/Text"));
        // The defeat screen shows localized texts 83, 161 and 152, and the death is counted once.
        Assert.Equal(1, Data.profileData.DeadNum);

        Run("click EndView/background/Control", "wait 2");
        Assert.Null(Find("EndView"));
        Assert.Equal("STAGE:1", Text("FightView/StageProcess"));
        Assert.Equal(100, Hero.Blood);
        // Retry replays stage 1 with a full-health hero and an empty field.
        Assert.Empty(Opponents);
    }

    [Fact]
    public void PauseStopsTheFightAndContinuesRestartsOrQuitsWhileTheBackdropSlides()
    {
        StartGame();
        // The backdrop is found before entering so the same transform can be compared at the start
        // and after quitting.
        Transform backdrop = Find("BackGroundControl").transform;
        Enter();
        Assert.Equal(Vector3.zero, backdrop.localPosition);
        WaitFor(() => Opponents.Count > 0);
        Vector3 at = Opponents[0].transform.position;
        Run("click FightView/Pause", "wait 1");
        Assert.True(TimeManager.Instance.IsPaused);
        // During the 1 s pause the opponent must not move at all.
        Assert.Equal(at, Opponents[0].transform.position);
        Assert.Equal(LTLocalization.GetText("91"), Text("PauseView/continue/Text"));
        Assert.False(Shown("FightView"));

        Run("click PauseView/continue", "wait 0.5");
        Assert.False(TimeManager.Instance.IsPaused);
        Assert.True(Shown("FightView"));
        Assert.NotEqual(at, Opponents[0].transform.position);

        Character hero = Hero;
        Run("click FightView/Pause", "click PauseView/restart", "wait 2");
        // Restart builds a new hero object and clears the opponents.
        Assert.NotSame(hero, Hero);
        Assert.Empty(Opponents);

        Run("click FightView/Pause", "click PauseView/quit", "wait 2");
        Assert.True(Shown("HomePoint"));
        Assert.Null(Find("FightView"));
        Assert.True(Hero == null);
        // Quitting returns to the menu, removes the fight HUD and hero, and slides the backdrop
        // from zero up to y 12.
        Assert.Equal(new Vector3(0, 12, 0), backdrop.localPosition);
    }

    [Fact]
    public void EndScreenOpensTheShopAndGoesBackToTheMenu()
    {
        Lose();
        Run("click EndView/background/Shop");
        Assert.True(Shown("ShopView"));
        Assert.False(Shown("EndView"));
        Run("click ShopView/Back");
        Assert.True(Shown("EndView"));

        Run("click EndView/background/BackMenu", "wait 2");
        Assert.True(Shown("HomePoint"));
        Assert.Null(Find("FightView"));
        Assert.Null(Find("EndView"));
        // Back to menu leaves no character in the scene, so no hero, tower or opponent outlives
        // the fight.
        Assert.Empty(Object.FindObjectsOfType<Character>());
    }

    // The damage box an attack drops (through its projectile, if any) at a part of the target.
    static void Strike(Character owner, string attack, Character target, string part, Character aim = null)
    {
        AttackData a = Data.attackDataDictionary[attack];
        // TryGetValue leaves p null when segments names no projectile. In that case segments names
        // the explosion box itself; otherwise the box comes from the projectile's damageBoxs.
        Data.projectileDataDictionary.TryGetValue(a.segments, out ProjectileData p);
        DamageBoxData box = Data.explosionBoxDataDictionary[p != null ? p.damageBoxs : a.segments];
        // The box is dropped at the target part's position, moving right at 10, and aims at aim
        // when given, otherwise at the target itself.
        DamageBox.CreateDamageBox(box, owner, target.transform.Find(part).position, 1, Vector3.right * 10, p, aim ?? target, a);
    }

    /// <summary>
    /// Hero is the buff's source. The buff gets empty attack data and is attached at the
    /// character's own transform.
    /// </summary>
    static void Buff(string id, Character c) => BuffSystem.Instance.AddBuff(Data.buffDataDictionary[id], Hero, c, new AttackData(), c.transform);

    [Fact]
    public void DamageDependsOnTheBodyPartAndAHelmetStopsOneNormalArrow()
    {
        StartGame();
        StageData day = Day1(new[] { 2 }, "108");
        day.passCondition = 9;
        // Half-second wave intervals bring in the three opponents used below quickly.
        day.intervalPerWave = new[] { 0.5f, 0.5f };
        Enter();
        Shoot(Up);
        Run("click FightView/Skill2");
        Shoot(Up);
        WaitFor(() => Opponents.Count == 3);
        Run("wait 0.1");
        Character a = Opponents[0], b = Opponents[1], c = Opponents[2];

        Strike(Hero, "1001", a, "headRootBone/DropHelmet");
        Run("wait 0.1");
        // The helmet hit leaves 15 health and removes the helmet. The next head hit kills and
        // counts one head shot.
        Assert.Equal(15, a.Blood);
        Assert.False(a.IsHaveHelmet);
        Strike(Hero, "1001", a, "collider/tou");
        Run("wait 0.1");
        Assert.True(a.Blood <= 0);
        Assert.Equal(1, Data.profileData.HeadShotNum);

        Strike(Hero, "1001", b, "collider/shenzi");
        Strike(Hero, "1003", c, "headRootBone/DropHelmet");
        Run("wait 0.1");
        Assert.InRange(b.Blood, 4, 5);
        // The normal arrow to the body leaves b between 4 and 5. The fire arrow to the helmet
        // leaves c between -2 and 0.
        Assert.InRange(c.Blood, -2, 0);

        Strike(b, "1007", Hero, "collider/shenzi");
        Run("wait 0.1");
        Assert.Equal(95, Hero.Blood);
        Strike(b, "1007", Hero, "collider/tou");
        Run("wait 0.1");
        // Attack 1007 takes 5 at the body (100 to 95) and 7.5 at the head (95 to 87.5), one and a
        // half times as much.
        Assert.Equal(87.5f, Hero.Blood);
        Buff("3002", Hero);
        Strike(b, "1007", Hero, "collider/shenzi");
        Run("wait 0.1");
        // Under buff 3002 the same body hit takes 2.5 (87.5 to 85), half of the 5.
        Assert.Equal(85, Hero.Blood);
    }

    [Fact]
    public void BuffsBurnToDeathSlowIceSilenceAndEnd()
    {
        StartGame();
        Day1(new[] { 2 }, "101").passCondition = 9;
        // This changes buff 3004's first value to 30 in the shared table before the fight uses it.
        Data.buffDataDictionary["3004"].value[0] = 30;
        Enter();
        WaitFor(() => Opponents.Count == 2);
        Character a = Opponents[0], b = Opponents[1];
        int coins = Data.profileData.Coin;

        Buff("3005", a);
        Buff("3004", b);
        Buff("3006", b);
        Run("wait 0.5");
        Assert.Equal(10, a.Blood);
        // Buffs 3004 and 3006 together slow b's animation to 0.7, show its ice effect and stop its
        // attacks.
        Assert.Equal(0.7f, b.GetComponentInChildren<Spine.Unity.SkeletonAnimation>().timeScale, 3);
        Assert.True(b.transform.Find("collider/shenzi/iceEffect").gameObject.activeSelf);
        Assert.True(b.isDontAttack);
        Run("wait 1");
        // Buff 3005 drops a to 10 after 0.5 s and to 5 after 1.5 s, then kills it within 3.5 s,
        // crediting 10 coins.
        Assert.Equal(5, a.Blood);
        Run("wait 2");
        Assert.True(a.Blood <= 0);
        Assert.Equal(coins + 10, Data.profileData.Coin);
        // About 3.5 s after being applied, b's slow and its attack ban have ended.
        Assert.Equal(1f, b.GetComponentInChildren<Spine.Unity.SkeletonAnimation>().timeScale);
        Assert.False(b.isDontAttack);

        Buff("3004", b);
        Strike(Hero, "1001", b, "collider/shenzi");
        Run("wait 0.1");
        // With 3004 applied again, a normal body arrow takes b from 10 down by 50000.
        Assert.Equal(10 - 50000, b.Blood);
    }

    [Fact]
    public void ABossDayIsWonAtItsKillCountAndTheEndIsPostedOnce()
    {
        StartGame();
        Day1(new[] { 2 }, "101").passCondition = 2;
        Enter();
        for (int i = 0; i < 2; i++)
        {
            Assert.Null(Find("EndView"));
            WaitFor(() => Opponents.Count > 0);
            Kill(Opponents[0]);
            Run("wait 0.5");
        }
        // Two kills meet a pass count of 2, so the day is won.
        Assert.True(Data.dataUnion.isWin);
        Assert.Equal(2, Data.profileData.KillMonsterNum);
        Kill(Hero);
        Run("wait 0.5");
        Assert.True(Data.dataUnion.isWin);
        Assert.Equal(0, Data.profileData.DeadNum);
        // Killing the hero after the win keeps the win, counts no death and leaves exactly one end
        // screen.
        Assert.Single(Object.FindObjectsOfType<EndView>());
    }

    [Fact]
    public void StrikesLeaveOpponentsAloneThatTheyAreNotAimedAt()
    {
        StartGame();
        Day1(new[] { 2 }, "101").passCondition = 9;
        Enter();
        WaitFor(() => Opponents.Count == 2);
        Character a = Opponents[0], b = Opponents[1];
        Strike(a, "1011", b, "collider/tou");
        Run("wait 0.1");
        Assert.Equal(b.MaxBlood, b.Blood);
        // An opponent's attack aimed at another opponent does no damage and is not counted as a
        // player hit.
        Assert.Equal(0, Data.profileData.HitTargetNum);

        // A fire arrow's box that overlaps b on its way to a burns neither.
        Strike(Hero, "1003", b, "collider/shenzi", a);
        Run("wait 0.1");
        Assert.Equal(b.MaxBlood, b.Blood);
        Assert.Null(b.GetComponent<BuffCure>());
    }

    [Fact]
    public void AHelmetlessOpponentWithoutAHeadBoneShowsItsHeadAndFallsApartSlowed()
    {
        StartGame();
        Day1(new[] { 2 }, "101").passCondition = 9;
        Enter();
        // The opponent made by Spawn loses its head bone before its first update.
        Character c = Spawn("101", 6);
        c.characterPartController.headRootBone = null;
        Run("wait 0.1");
        Assert.True(c.transform.Find("collider/tou").gameObject.activeSelf);
        // Killed under a slow, it drops its (missing) helmet and falls apart.
        Buff("3004", c);
        Kill(c);
        Assert.False(c.transform.Find("body_skeleton/shenzi").GetComponent<HingeJoint2D>().enabled);
    }

    [Fact]
    public void AnArcherOutOfReachAimsItsBowAlongItsShot()
    {
        StartGame();
        Day1(new[] { 2 }, "101").passCondition = 9;
        Enter();
        Character archer = Spawn("103", 40);
        WaitFor(() => archer.State == CharacterState.PrepareAttack, 10);
        Run("wait 0.2");
        // The arrow flies straight left, and the bow arm turns round to it.
        Assert.Equal(Vector3.left * 15, archer.GetComponent<ArcherAIAttack>().shootVector);
        // A rotation's z component is sin(angle / 2), so a magnitude above 0.9 means the arm has
        // turned more than about 128 degrees.
        Assert.True(Mathf.Abs(archer.characterPartController.rightArmRootBone.rotation.z) > 0.9f);
    }

    [Fact]
    public void TowerSkillCooldownsKeepToTheirSkillWithTwoUnlocked()
    {
        StartGame();
        Data.profileData.UnLockSkillIdList.AddRange(new[] { "1015", "1016" });
        Data.profileData.UsingSkillIdList.AddRange(new[] { "1015", "1016" });
        Enter();
        Run("click SpecialSkill1", "click SpecialSkill2", "wait 1");
        // After 1 s the two slots show 13 and 28, so each button counts down its own skill's
        // cooldown.
        Assert.Equal("13", Text("SpecialSkill1/Image/Text"));
        Assert.Equal("28", Text("SpecialSkill2/Image/Text"));
        Assert.False(Enabled("SpecialSkill2"));
    }

    [Fact]
    public void RushGrowthGoesOnInHealthSpeedAndCoinUpToTheCap()
    {
        StartGame();
        Enter("Rush");
        // 140 rounds of killing everything and waiting 0.5 s give about 70 s of rush growth.
        for (int i = 0; i < 140; i++)
        {
            Opponents.ForEach(Kill);
            Run("wait 0.5");
        }
        WaitFor(() => Opponents.Count > 0);
        Character c = Opponents[0];
        Assert.True(c.MaxBlood > c.NpcData.health + 30);
        Assert.True(c.Speed > c.NpcData.minSpeed);
        // The extra coin must be at least 1 and no more than the rush stage's maxAdditiveCoin.
        Assert.InRange(c.ProvideCoin - c.NpcData.provideCoin, 1, Data.stageDataDictionary["1000"].maxAdditiveCoin);
    }

    [Fact]
    public void ASelfKilledKungFuFighterIsPaidOnce()
    {
        StartGame();
        Day1(new[] { 2 }, "106").passCondition = 9;
        Enter();
        WaitFor(() => Opponents.Count > 0);
        Character k = Opponents[0];
        int coins = Data.profileData.Coin;
        // A kung fu fighter that kills itself pays the player. The test waits for that payment
        // before striking the body.
        WaitFor(() => Data.profileData.Coin > coins, 20);
        Strike(Hero, "1001", k, "collider/tou");
        Run("wait 0.1");
        // The coins end up 25 above the start, so the head hit on the dead fighter pays nothing
        // more.
        Assert.Equal(coins + 25, Data.profileData.Coin);
    }

    [Fact]
    public void PlayTimeIsAddedOncePerFight()
    {
        Lose();
        int time = Data.profileData.GameTime;
        Run("wait 5", "click EndView/background/BackMenu", "wait 1");
        // Time spent on the end screen and going back to the menu adds no play time, because the
        // loss has already added it.
        Assert.Equal(time, Data.profileData.GameTime);

        Run("click HomePoint/Arcade", "click Day_item#1", "wait 5", "click FightView/Pause", "click PauseView/quit", "wait 1");
        // A second fight left through pause and quit adds its own play time.
        Assert.True(Data.profileData.GameTime > time);
    }

    [Fact]
    public void AHeadShotShowsTheMarkWhichFades()
    {
        StartGame();
        Enter();
        Run("screen");
        Assert.DoesNotContain("head-shot mark", Output.ToString());
        // A drag to "0 315" is (-300, +15), which sends a flatter, longer shot that hits the head.
        Character target = ShootFirstOpponent("0 315");
        Run("screen");
        Assert.Contains("head-shot mark on opponent101", Output.ToString());
        // The mark's alpha must be partway through its fade, between 0.05 and 0.95.
        Assert.InRange(target.transform.Find("body_skeleton/Canvas/HeadShot").GetComponent<UnityEngine.UI.Image>().color.a, 0.05f, 0.95f);
    }

    // A shot goes back to the pool 5 s after it flies, its effect 1 s after it plays: the third
    // shot reuses the first while the second still carries the effect the first had.
    [Fact]
    public void AFireArrowsEffectGoneBackAtItsHitIsNotTakenFromTheNextArrow()
    {
        StartGame();
        Data.profileData.FireSkillNum = 5;
        // With 1000 health the opponent survives the fire arrows, so the shots keep flying and get
        // pooled.
        Data.npcDataDictionary["101"].health = 1000;
        Day1(new[] { 2 }, "101").passCondition = 9;
        Enter();
        Run("click FightView/Skill2");
        ShootFirstOpponent();
        Run("wait 3.5");
        Shoot(Up, 0.1f);
        GameObject effect = Find("Fire_arrow");
        Transform arrow = effect.transform.parent;
        Run("click FightView/Skill2", "wait 0.45");
        Shoot(Up, 0.1f);
        Assert.True(effect.activeInHierarchy && effect.transform.parent == arrow);
    }

    // An opponent's shot from its owner at a point, flying up.
    static void Fling(string attack, Character owner, Vector3 at)
    {
        AttackData a = Data.attackDataDictionary[attack];
        // Unlike Strike, this indexes the projectile table directly, so it throws when the
        // attack's segments names no projectile.
        Projectile.CreateProjectile(Data.projectileDataDictionary[a.segments], owner, at, Vector3.up * 8, 1, a);
    }

    [Fact]
    public void AShurikenThroughTheHelmetedHeadBouncesOffTheHelmetAndLetsItsEffectGo()
    {
        StartGame();
        Data.profileData.CurrHelmetId = "1";
        Day1(new[] { 2 }, "101").passCondition = 9;
        Enter();
        WaitFor(() => Opponents.Count > 0);
        Character o = Opponents[0];
        // The shuriken starts 0.5 below the head collider and flies up through the helmeted head.
        Fling("1009", o, Hero.transform.Find("collider/tou").position - new Vector3(0, 0.5f, 0));
        Run("wait 0.2");
        Arrow shuriken = Object.FindObjectsOfType<Arrow>().Single();
        // After bouncing off the helmet, the shuriken is moved to the Broken layer.
        Assert.Equal(LayerMask.NameToLayer("Broken"), shuriken.gameObject.layer);

        // The 4.3 s wait plus the earlier 0.2 s comes to 4.5 s before the next two throws test the
        // pooled effect.
        Run("wait 4.3");
        Fling("1009", o, new Vector3(0, 3, 0));
        Run("wait 0.1");
        GameObject effect = Find("Feibiao");
        Transform other = effect.transform.parent;
        Run("wait 0.5");
        Fling("1009", o, new Vector3(0, 3, 0));
        Run("wait 0.1");
        Assert.True(effect.activeInHierarchy && effect.transform.parent == other);
    }

    [Fact]
    public void ASingletonHUDTextReplacesTheEarlierOnesUnderItsTargetPoint()
    {
        HUDText hud = new GameObject("hud").AddComponent<HUDText>();
        hud.targetPoint = new GameObject("texts").transform;
        hud.fonts = new List<Font> { new Font() };
        hud.controllers = new List<RuntimeAnimatorController> { new RuntimeAnimatorController() };
        // Both adds are flagged as singleton, so the second replaces the first and one child is
        // left.
        hud.Add("-5", 0, 0, 3, true);
        hud.Add("-7", 0, 0, 3, true);
        Run("wait 0.1");
        Assert.Equal(1, hud.targetPoint.childCount);
    }

    [Fact]
    public void GizmosDrawABoxFoundAfterEnableAndNothingWithoutACollider()
    {
        GameObject a = new GameObject("a"), b = new GameObject("b");
        a.AddComponent<ProjectileGizmo>();
        a.AddComponent<BoxCollider2D>();
        b.AddComponent<DamageBoxGizmo>();
        // Splitting on "gizmo line" gives one more piece than there are matches. The four lines
        // come only from a, whose collider was added after its gizmo; b has no collider and draws
        // nothing.
        Assert.Equal(4, Printed("gizmos").Split("gizmo line").Length - 1);
    }

    // Day n with one opponent on the ground lane, won by its first kill.
    void WinDay(int day)
    {
        // A pass count of 1 wins the day at the first kill.
        Day(day, new[] { 2 }, "101").passCondition = 1;
        Enter("Day_item#" + day);
        ShootFirstOpponent();
        Run("wait 3");
    }

    [Fact]
    public void TheLastDayHasNoNextAndAFirstClearGrantsTheSkillRewardShown()
    {
        StartGame();
        Data.profileData.CurrStageProcess = 106;
        WinDay(5);
        Run("click EndView/background/Control", "wait 3");
        // Day 5 is the last day, so Next keeps the stage at 5 and the end screen stays up.
        Assert.Equal(5, Data.dataUnion.currEnterStage);
        Assert.NotNull(Find("EndView"));

        Run("click EndView/background/BackMenu", "wait 2");
        Data.profileData.CurrStageProcess = 102;
        WinDay(2);
        Assert.Equal("103", Text("EndView/background/CoinText"));
        // The first clear of day 2 shows 103 as its reward, and the storm stock becomes 103.
        Assert.Equal(103, Data.profileData.StormSkillNum);
    }
}
