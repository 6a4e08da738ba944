/*
 * Tests for the view stack, the event manager and the first-run profile, each starting from the
 * fresh game and private data folder that GameTest sets up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using ZendaRa;

public class FrameworkTests : GameTest
{
    [Fact]
    public void PushPausesPopResumesAHiddenViewIsReusedAndPopOnEmptyDoesNothing()
    {
        StartGame();
        GameObject home = Find("HomeSceneMainMenuView");
        // Escape pushes the quit dialog over the home menu, which is only deactivated, not
        // destroyed.
        Run("key Escape");
        GameObject quit = Find("QuitGameView");
        Assert.False(home.activeSelf);

        Run("click QuitGameView/cancel");
        Assert.True(home.activeSelf);
        Run("key Escape");
        // Reopening after cancel must give back the same dialog object, so a hidden view is reused
        // rather than built again.
        Assert.Same(quit, Find("QuitGameView"));
        Assert.Single(UnityEngine.Object.FindObjectsOfType<QuitGameView>());

        ContextManager stack = Singleton<ContextManager>.Instance;
        // Two pops empty the stack. After a short wait the home view is destroyed, which Unity's
        // == null reports, and a third pop must not throw.
        stack.Pop();
        stack.Pop();
        Run("wait 0.1");
        Assert.True(home == null);
        stack.Pop();
    }

    [Fact]
    public void HandlersRunInTheOrderAddedAndRemovingAnAbsentOneIsHarmless()
    {
        XJEventManager events = Singleton<XJEventManager>.Instance;
        List<string> calls = new List<string>();
        EventHandler first = (s, e) => calls.Add("first " + s);
        EventHandler second = (s, e) => calls.Add("second " + s);
        // Posting with no listener, and removing a handler never added, must not fail.
        events.PostNotification(XJEventType.FightEnd, "x");
        events.RemoveListener(XJEventType.FightEnd, first);
        events.AddListener(XJEventType.FightEnd, first);
        events.AddListener(XJEventType.FightEnd, second);
        // The NewWave registration is never posted, so it must add nothing to the calls.
        events.AddListener(XJEventType.NewWave, second);
        events.PostNotification(XJEventType.FightEnd, "a");
        events.RemoveListener(XJEventType.FightEnd, first);
        events.PostNotification(XJEventType.FightEnd, "b");
        // No "first b" entry proves the removal took effect.
        Assert.Equal(new[] { "first a", "second a", "second b" }, calls);
    }

    [Fact]
    public void TheFirstRunProfileComesFromTheAssetAndIsThenSaved()
    {
        StartGame();
        ProfileData profile = Data.profileData;
        Assert.Equal(101, profile.CurrStageProcess);
        Assert.True(Data.weaponDataDictionary.ContainsKey(profile.CurrWeaponId));
        Assert.True(Data.towerDataDictionary.ContainsKey(profile.CurrTowerId));
        Assert.True(File.Exists(Path.Combine(DataDir, "ProfileData_" + profile.id + ".bytes")));
    }
}
