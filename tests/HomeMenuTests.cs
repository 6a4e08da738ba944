/*
 * Tests of the home menu: the counters and hint dot, the arcade day picker, settings, the ad token
 * and ranking buttons, and the quit dialog. Each test drives the UI through click, drag, key and
 * wait lines.
 */
using UnityEngine;
using Xunit;
using ZendaRa;

public class HomeMenuTests : GameTest
{
    [Fact]
    public void HomeShowsCoinsTokensAndTheHintDotAndRefreshesThemOnResume()
    {
        StartGame();
        Assert.Equal("" + Data.profileData.Coin, Text("HomePoint/Coin/coinIconbg/Text"));
        Assert.Equal("" + Data.profileData.VideoNum, Text("HomePoint/Ads/AdsIconbg/Text"));
        Assert.True(Shown("HomePoint/Weapon/tipPoint"));

        // Changing the profile directly does not redraw the home view. Opening settings and
        // returning pauses and resumes it, and that resume must refresh the coin text and the dot.
        Data.profileData.Coin = Data.weaponDataList[1].upgradeCoinCost;
        Run("click HomePoint/setting", "click Return");
        Assert.Equal("" + Data.weaponDataList[1].upgradeCoinCost, Text("HomePoint/Coin/coinIconbg/Text"));
        Assert.False(Shown("HomePoint/Weapon/tipPoint"));
    }

    [Fact]
    public void ArcadePickerIgnoresALockedDayGoesBackAndDayOneStartsTheFight()
    {
        StartGame();
        Run("click HomePoint/Arcade", "wait 0.5");
        // Day items are addressed by their index after "#". The last one is labelled with
        // totalArcadeNum.
        Assert.Equal("Day" + Data.dataUnion.totalArcadeNum, Text("Day_item/Text#" + Data.dataUnion.totalArcadeNum));
        Assert.Equal(LTLocalization.GetText("141"), Text("ProcessScrollRect/Mask/Stage"));

        // Day 2 is still locked on a first run, so the click opens no fight.
        Run("click Day_item#2", "wait 0.5");
        Assert.Null(Find("FightView"));
        Run("click ProcessScrollRect/Mask/Back");
        Assert.True(Shown("HomePoint"));
        Assert.False(Shown("ProcessScrollRect"));

        Run("click HomePoint/Arcade", "click Day_item#1", "wait 0.5");
        Assert.True(Shown("FightView"));
        Assert.Equal(GameMode.ArcadeMode, Data.gameMode);
        Assert.Equal(1, Data.dataUnion.currEnterStage);
    }

    [Fact]
    public void ADayInitialisedAgainIsLockedWhenToldAndEntersOncePerPress()
    {
        StartGame();
        int entered = 0;
        Singleton<XJEventManager>.Instance.AddListener(XJEventType.EnterGame, (s, e) => entered++);
        Run("click HomePoint/Arcade");
        // Initialising day 1 again as locked must block entry. RefreshLock(0) unlocks it, and the
        // single EnterGame event shows that one press enters once even after the second Init.
        Find("Day_item#1").GetComponent<DayItemManager>().Init(false, 1);
        Run("click Day_item#1", "wait 0.5");
        Assert.Null(Find("FightView"));
        ProcessScrollRectHelper.instance.RefreshLock(0);
        Run("click Day_item#1", "wait 0.5");
        Assert.Equal(1, entered);
    }

    [Fact]
    public void DraggingThePickerMovesItAndSnapsToADay()
    {
        StartGame();
        Run("click HomePoint/Arcade", "drag ProcessScrollRect -500 0");
        ProcessScrollRectHelper picker = ProcessScrollRectHelper.instance;
        Assert.Equal(2, picker.CurrentIndex);
        // A 500-unit leftward drag must snap to index 2, with the panel at -2 item spacings to one
        // decimal place.
        Assert.Equal(-2 * picker.ItemSpacing, picker.ScrollPanelRt.anchoredPosition.x, 1);
    }

    [Fact]
    public void SettingShowsStatsKeepsTheTogglesAndOpensTheLinks()
    {
        StartGame();
        Data.profileData.TotalShotNum = 4;
        Data.profileData.HitTargetNum = 3;
        Data.profileData.GameTime = 3725;
        Run("click HomePoint/setting");
        // 3 hits out of 4 shots gives 75.00%. 3725 seconds is 3600 + 120 + 5, shown as 1H2M5S.
        Assert.Equal(LTLocalization.GetText("156") + ":75.00%", Text("PlayerInfo/Image/HitRate"));
        Assert.Equal(LTLocalization.GetText("160") + ":1H2M5S", Text("PlayerInfo/Image/GameTime"));

        // Both toggles are turned off and settings is opened again, so the off icons show that the
        // state survived the round trip.
        Run("click Music", "click Sound", "click Return", "click HomePoint/setting");
        Assert.True(Shown("Music/musicOff") && Shown("Sound/soundOff"));
        Assert.False(AudioManager.Instance.MusicStatus || AudioManager.Instance.SoundStatus);

        Run("click Rate");
        // Application.lastURL holds the last address opened, so each link button is checked by its
        // prefix.
        Assert.StartsWith("market://", Application.lastURL);
        Run("click Email");
        Assert.StartsWith("mailto:" + ZendaRaData.Instance.pluginManagerConfig.developerEmail, Application.lastURL);
        Run("click Share");
        Assert.Contains("market", Application.lastURL);
        Run("click Return", "wait 0.1");
        Assert.Null(Find("SettingView"));
        Assert.True(Shown("HomePoint"));
    }

    [Fact]
    public void WatchingAnAdAddsAToken()
    {
        StartGame();
        int tokens = Data.profileData.VideoNum;
        Run("click HomePoint/Ads/WatchAds");
        Assert.Equal(tokens + 1, Data.profileData.VideoNum);
        Assert.Equal("" + (tokens + 1), Text("HomePoint/Ads/AdsIconbg/Text"));
    }

    [Fact]
    public void RankingShowsTheLeaderboard()
    {
        StartGame();
        // The leaderboard call is seen only through console output, so Printed captures it.
        Assert.Contains("[leaderboard] scores", Printed("click HomePoint/ranking"));
    }

    [Fact]
    public void EscapeOpensTheQuitDialogAndCancelClosesIt()
    {
        StartGame();
        Run("key Escape");
        Assert.True(Shown("QuitGameView"));
        Assert.Equal(LTLocalization.GetText("67"), Text("QuitGameView/Image/Image/Text"));
        Run("click QuitGameView/cancel");
        Assert.False(Shown("QuitGameView"));
        Assert.True(Shown("HomePoint/Arcade"));
    }
}
