/*
 * Tests of the shop, skill view, coin packs, VIP page and discount offer. Purchases go through the
 * Stubs store, which records each product id and credits nothing until AnswerPaidForTests(true)
 * makes it answer paid. Coin and token counts are set on the profile, and the views are then
 * driven by clicks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZendaRa;
using Store = Stubs.Services.Store;

// Shop, skill view, coin packs, VIP and the discount offer.
public class ShopTests : GameTest
{
    /// <summary>
    /// Shorthand for the live profile, which the views read and write.
    /// </summary>
    static ProfileData Profile => Data.profileData;

    [Fact]
    public void UpgradesWeaponAndTowerWithCoins()
    {
        StartGame();
        // 700 coins: the bow upgrade leaves 400, and the tower upgrade then leaves 0.
        Profile.Coin = 700;
        Run("click HomePoint/Weapon", "click WeaponDetail/UpgradeButton");
        Assert.Equal("Long Bow", Text("WeaponDetail/CurrentWeaponName"));
        // 400 coins left, the next bow costs 800: no upgrade dot.
        Assert.Null(Find("WeaponDetail/UpgradeButton/Image"));
        Run("click BackGround/Tower", "click TowerDetail/UpgradeButton");
        Assert.Equal("Stone Tower", Text("TowerDetail/CurrentTowerName"));
        Assert.Equal("0", Text("ShopView/Coin/coinIconbg/Text"));

        // Too few coins: the coin packs open and nothing is charged.
        Run("click TowerDetail/UpgradeButton", "wait 0.1");
        // Too few coins opens the coin pack view rather than charging anything.
        Assert.NotNull(Find("BuyCoinView"));
        Run("click BuyCoinView/back", "click BackGround/Weapon", "click WeaponDetail/UpgradeButton", "wait 0.1");
        Assert.NotNull(Find("BuyCoinView"));
        // Both ids stay at level "2" and the balance stays 0 after the two refused upgrades.
        Assert.Equal((0, "2", "2"), (Profile.Coin, Profile.CurrTowerId, Profile.CurrWeaponId));
        Run("click BuyCoinView/back", "click ShopView/Back", "wait 0.1");
        Assert.NotNull(Find("HomePoint/Arcade"));
    }

    [Fact]
    public void LastWeaponAndTowerShowDashesAndADisabledButton()
    {
        StartGame();
        Profile.Coin = 5000;
        Run("click HomePoint/Weapon", "click WeaponDetail/UpgradeButton", "click WeaponDetail/UpgradeButton", "click WeaponDetail/UpgradeButton");
        Run("click BackGround/Tower", "click TowerDetail/UpgradeButton", "click TowerDetail/UpgradeButton");
        // Three bow upgrades and two tower upgrades cost 2600 and 1400, leaving 1000 of the 5000.
        Assert.Equal(("4", "3", 5000 - 2600 - 1400), (Profile.CurrWeaponId, Profile.CurrTowerId, Profile.Coin));
        // At the last level the next-item fields show "-" and the upgrade button is disabled.
        Assert.Equal("-", Text("NextTowerInfobg/NextTowerCost"));
        Assert.False(Enabled("TowerDetail/UpgradeButton"));
        Run("click BackGround/Weapon");
        Assert.Equal("-", Text("NextWeaponInfobg/NextWeaponName"));
        Assert.False(Enabled("WeaponDetail/UpgradeButton"));
    }

    [Fact]
    public void TheTowerDotIsWorkedOutForTheNewTower()
    {
        StartGame();
        Profile.Coin = 1000;
        // After the tower upgrade, 600 coins are left. Reopening the tower tab must judge the dot
        // against the new tower's next cost, which those coins do not meet.
        Run("click HomePoint/Weapon", "click BackGround/Tower", "click TowerDetail/UpgradeButton", "click BackGround/Tower");
        Assert.Null(Find("TowerDetail/UpgradeButton/Image"));
    }

    [Fact]
    public void BuysEquipsAndUnequipsAHelmet()
    {
        StartGame();
        // Buying helmet 2 leaves 300 coins and equips it straight away.
        Run("click HomePoint/Skill", "click Hel_Item/Buy#2");
        Assert.Equal((300, "2"), (Profile.Coin, Profile.CurrHelmetId));
        Assert.Equal("Equipped", Text("Hel_Item/Equip/Text"));
        // Equip on the equipped helmet unequips it, giving id "0". A second click equips it again.
        Run("click BackGround/Hel", "click Hel_Item/Equip");
        Assert.Equal(("0", "Equip"), (Profile.CurrHelmetId, Text("Hel_Item/Equip/Text")));
        Run("click Hel_Item/Equip");
        Assert.Equal("2", Profile.CurrHelmetId);
        Run("click SkillView/Coin/BuyCoin", "wait 0.1");
        Assert.NotNull(Find("BuyCoinView"));
        Run("click BuyCoinView/back", "click SkillView/Back", "wait 0.1");
        // Going back home must show the spent balance of 300, and the skill view must be gone.
        Assert.Equal(("300", null), (Text("HomePoint/Coin/coinIconbg/Text"), Find("SkillView")));
    }

    [Fact]
    public void ButtonCoinChargesOnlyWhenCoinsSuffice()
    {
        StartGame();
        // With 5 coins both the helmet and the arrow pack open the coin packs instead, and nothing
        // changes.
        Profile.Coin = 5;
        Run("click HomePoint/Skill", "click Hel_Item/Buy#1", "wait 0.1");
        Assert.NotNull(Find("BuyCoinView"));
        Run("click BuyCoinView/back", "click BackGround/Arrow", "click ChoseArrowItem/Buy/ButtonCoin#1", "wait 0.1");
        Assert.NotNull(Find("BuyCoinView"));
        Assert.Equal((5, 0, false), (Profile.Coin, Profile.StormSkillNum, Data.helmetDataList[0].Own));
    }

    [Fact]
    public void UnlocksAScarfWithTokensOrAPaidPurchaseAndEquipsIt()
    {
        StartGame();
        Run("click HomePoint/Skill", "click BackGround/Scart");
        // The starting tokens cover scarf 1 but not scarf 2, so the second button is disabled and
        // its click does nothing.
        Assert.True(Enabled("Scarf_Item/Buy/ButtonAds#1"));
        Assert.False(Enabled("Scarf_Item/Buy/ButtonAds#2"));
        Run("click Scarf_Item/Buy/ButtonAds#2", "click Scarf_Item/Buy/ButtonAds#1");
        // Unlocking with tokens also equips scarf 1 and leaves 1 token.
        Assert.Equal((1, true, false, "1"), (Profile.VideoNum, Data.scarfDataList[0].Own, Data.scarfDataList[1].Own, Profile.CurrScarfId));
        Run("click Scarf_Item/Equip");
        Assert.Equal(("0", "Equip"), (Profile.CurrScarfId, Text("Scarf_Item/Equip/Text")));

        // An unpaid answer grants nothing. Once paid, scarf 2 is owned and equipped, and the
        // balance stays at 500.
        Run("click Scarf_Item/Buy/ButtonIap#1");
        Assert.False(Data.scarfDataList[1].Own);
        Store.AnswerPaidForTests(true);
        Run("click Scarf_Item/Buy/ButtonIap#1");
        Assert.Equal((true, false, "2", 500), (Data.scarfDataList[1].Own, Data.scarfDataList[2].Own, Profile.CurrScarfId, Profile.Coin));
    }

    [Fact]
    public void UnlocksTowerSkillsWithTokensAndFillsUpToThreeSlots()
    {
        StartGame();
        Profile.VideoNum = 5;
        // Unlocking skill 3 spends tokens, so skill 1 is refused when clicked even though its
        // button was set up with 5 tokens.
        Run("click HomePoint/Skill", "click BackGround/Skill", "click ChoseSkillItem/Buy/ButtonAds#3");
        // The balance is checked again at click time.
        Run("click ChoseSkillItem/Buy/ButtonAds#1");
        Assert.Equal(new[] { "1016" }, Profile.UnLockSkillIdList);
        Run("click Ads/WatchAds", "click Ads/WatchAds", "click Ads/WatchAds", "click Ads/WatchAds", "click Ads/WatchAds");
        // Five watched ads add tokens, and two more unlocks spend them down to exactly 0.
        Run("click ChoseSkillItem/Buy/ButtonAds#1", "click ChoseSkillItem/Buy/ButtonAds#1");
        Assert.Equal((0, 3), (Profile.VideoNum, Profile.UnLockSkillIdList.Count));

        // Repeated equip clicks neither duplicate nor remove a skill, so the list keeps
        // first-click order.
        Run("click ChoseSkillItem/Equip#1", "click ChoseSkillItem/Equip#1", "click ChoseSkillItem/Equip#2", "click ChoseSkillItem/Equip#3", "click ChoseSkillItem/Equip#3");
        Assert.Equal(new[] { "1014", "1015", "1016" }, Profile.UsingSkillIdList);
        // Clicking a slot removes that skill, and the slots close up, so slot 3 is left empty.
        Run("click Slot2/Skill_Item");
        Assert.Equal(new[] { "1014", "1016" }, Profile.UsingSkillIdList);
        Assert.Null(Find("Slot3/Skill_Item"));
        // Switching tabs rebuilds the slots. Slot 1 then holds 1014, and clicking it leaves only
        // 1016.
        Run("click BackGround/Hel", "click BackGround/Skill", "click Slot1/Skill_Item");
        Assert.Equal(new[] { "1016" }, Profile.UsingSkillIdList);
        Assert.Null(Find("Slot2/Skill_Item"));
    }

    [Fact]
    public void TokenButtonsTurnOnWhenSetUpAgainWithEnoughTokens()
    {
        StartGame();
        Run("click HomePoint/Skill", "click BackGround/Scart");
        Assert.False(Enabled("Scarf_Item/Buy/ButtonAds#2"));
        Profile.VideoNum = 10;
        // Running Init again with 10 tokens enables the button. This unlock costs 4, leaving 6.
        Find("Scarf_Item#2").GetComponent<ScarfItemManager>().Init(Data.scarfDataList[1], 1);
        Run("click Scarf_Item/Buy/ButtonAds#2");
        Assert.Equal((6, true), (Profile.VideoNum, Data.scarfDataList[1].Own));

        Profile.VideoNum = 0;
        Run("click BackGround/Skill");
        Assert.False(Enabled("ChoseSkillItem/Buy/ButtonAds#1"));
        Profile.VideoNum = 10;
        // The skill unlock through a re-initialised item costs 2: 10 becomes 8.
        Find("ChoseSkillItem#1").GetComponent<ChoseSkillItemManager>().Init(Data.attackDataList.First(a => a.id == "1014"), _ => { });
        Run("click ChoseSkillItem/Buy/ButtonAds#1");
        Assert.Equal((8, "1014"), (Profile.VideoNum, Profile.UnLockSkillIdList.Single()));
    }

    [Fact]
    public void BuysAnArrowPackAndEquipsAtMostThreeArrows()
    {
        StartGame();
        Run("click HomePoint/Skill", "click BackGround/Arrow", "click ChoseArrowItem/Buy/ButtonCoin#2");
        // Pack 2 buys 5 fire arrows, leaving 485 coins, and its counter shows 5.
        Assert.Equal((485, 5, 0), (Profile.Coin, Profile.FireSkillNum, Profile.StormSkillNum));
        Assert.Equal("5", Text("ChoseArrowItem/Counts#2"));
        // The double click on arrow 2 adds it once, and arrows are listed in click order.
        Run("click ChoseArrowItem/Buy/ButtonEquip#2", "click ChoseArrowItem/Buy/ButtonEquip#2", "click ChoseArrowItem/Buy/ButtonEquip#1", "click ChoseArrowItem/Buy/ButtonEquip#3");
        Assert.Equal(new[] { "1003", "1002", "1004" }, Profile.UsingArrowIdList);
        Run("click Slot1/Arrow_Item");
        Assert.Equal(new[] { "1002", "1004" }, Profile.UsingArrowIdList);
        // Removing slot 1 shifts the rest left, so slot 1 now shows 1002.
        Assert.Equal("1002", Text("Slot1/Arrow_Item/Text"));
    }

    [Fact]
    public void ArrowSlotsBuiltAgainKeepOneItemThatAnswersAClickOnce()
    {
        StartGame();
        Run("click HomePoint/Skill", "click BackGround/Arrow", "click ChoseArrowItem/Buy/ButtonEquip#1");
        // Rebuilding the detail must leave one item in slot 1. Initialising that item again must
        // not stack click handlers, so one click calls back once.
        Find("BackGround/ArrowDetail").GetComponent<ArrowDetail>().Init();
        Assert.Null(Find("Slot1/Arrow_Item#2"));
        int clicks = 0;
        Find("Slot1/Arrow_Item").GetComponent<ArrowItemManager>().Init("1002", _ => clicks++);
        Run("click Slot1/Arrow_Item");
        Assert.Equal(1, clicks);
    }

    [Fact]
    public void CoinPacksCreditOnlyAPaidPurchaseOfTheirOwnProduct()
    {
        StartGame();
        Run("click HomePoint/Coin/BuyCoin", "wait 0.1");
        Assert.Equal(new[] { "500", "1200", "3000" }, new[] { 1, 2, 3 }.Select(i => Text("BuyCoin" + i + "/Text")));
        Assert.Equal("$1.99", Text("BuyCoin2/BuyCoinButton/Text"));
        Run("click BuyCoin2/BuyCoinButton", "wait 2");
        // The unpaid purchase still records product 10007, but neither the balance nor its text
        // changes.
        Assert.Equal(("10007", 500, "500"), (Store.Purchases.Last(), Profile.Coin, Text("BuyCoinView/Coin/coinIconbg/Text")));

        Store.AnswerPaidForTests(true);
        Run("click BuyCoin2/BuyCoinButton", "wait 2.5");
        // Paid, pack 2 adds 1200 to 500, and the counting text ends at 1700.
        Assert.Equal((1700, "1700"), (Profile.Coin, Text("BuyCoinView/Coin/coinIconbg/Text")));
        Run("click BuyCoinView/back", "wait 0.1");
        Assert.Equal("1700", Text("HomePoint/Coin/coinIconbg/Text"));
    }

    [Fact]
    public void BackDuringTheCoinAnimationStopsItsCount()
    {
        StartGame();
        Run("click HomePoint/Coin/BuyCoin", "wait 0.1");
        Text coins = Find("BuyCoinView/Coin/coinIconbg/Text").GetComponent<Text>();
        Store.AnswerPaidForTests(true);
        // Back is pressed mid-count. The view's text must freeze, while home shows the full 500 +
        // 500.
        Run("click BuyCoin1/BuyCoinButton", "wait 1.5", "click BuyCoinView/back");
        string shown = coins.text;
        Run("wait 1");
        Assert.Equal((shown, "1000"), (coins.text, Text("HomePoint/Coin/coinIconbg/Text")));
    }

    [Fact]
    public void VipBackPopsOnlyItselfAfterAPauseAndResume()
    {
        StartGame();
        Run("click HomePoint/Vip");
        // A settings view is pushed over VIP and returned from. VIP's back must then pop only VIP
        // and land on home.
        Singleton<ContextManager>.Instance.Push(new SettingContext());
        Run("click Return", "click BuyVipView/Back", "wait 0.1");
        Assert.NotNull(Find("HomePoint/Arcade"));
    }

    [Fact]
    public void VipPaidGivesItsRewardsAndTheGuideToggleIsKept()
    {
        StartGame();
        Run("click HomePoint/Vip", "click background/BuyVipButton");
        // Unpaid, product 1000 is recorded and VIP is not granted.
        Assert.Equal(("1000", false), (Store.Purchases.Last(), Profile.IsVip));

        Store.AnswerPaidForTests(true);
        Run("click background/BuyVipButton");
        // Paid VIP grants 50 of each skill and turns the guide line on, and its buy button
        // disappears.
        Assert.Equal((true, true, 50, 50, 50, 500), (Profile.IsVip, Profile.IsUseGuideLine, Profile.StormSkillNum, Profile.FireSkillNum, Profile.IceSkillNum, Profile.Coin));
        Assert.Null(Find("background/BuyVipButton"));
        int ads = Stubs.Services.Ads.Interstitials.Count;
        // A VIP player must get no interstitial, so the stub's count is unchanged.
        PluginManager.Instance.RequestInterstitial(AdsPosition.GameMiddle);
        Assert.Equal(ads, Stubs.Services.Ads.Interstitials.Count);

        Run("click background/AssistLineButton");
        // The toggle turns the guide line off. The restart below checks that this choice is saved.
        Assert.Equal((false, false), (Profile.IsUseGuideLine, Find("AssistLineButton/Icon") != null));
        Run("click BuyVipView/Back", "wait 0.1");
        Assert.NotNull(Find("HomePoint/Vip/own"));

        Reset();
        StartGame();
        Run("click HomePoint/Vip");
        Assert.Equal((true, false), (Profile.IsVip, Profile.IsUseGuideLine));
        Run("click background/AssistLineButton");
        Assert.True(Profile.IsUseGuideLine);
    }

    [Fact]
    public void DiscountOfferAsksTheStoreForItsProduct()
    {
        StartGame();
        // The offer shows only on some resumes. VIP round trips are repeated, up to 100 times,
        // until it appears under the fixed random seed.
        for (int i = 0; i < 100 && Find("HomePoint/DisCount") == null; i++)
            Run("click HomePoint/Vip", "click BuyVipView/Back", "wait 0.1");
        Run("click HomePoint/DisCount");
        // Unpaid, product 10010 is recorded, no coins are given, and the offer stays.
        Assert.Equal(("10010", 500), (Store.Purchases.Last(), Profile.Coin));
        Assert.NotNull(Find("HomePoint/DisCount"));

        Store.AnswerPaidForTests(true);
        Run("click HomePoint/DisCount");
        // Paid, 2000 coins are added, useDisCount is stored as 1, and the offer is removed.
        Assert.Equal((2500, 1), (Profile.Coin, PlayerPrefs.GetInt("useDisCount")));
        Assert.Null(Find("HomePoint/DisCount"));
    }
}
