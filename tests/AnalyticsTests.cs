using System.Linq;
using UnityEngine;
using Xunit;
using ZendaRa.StrategyGameKit;

public class AnalyticsTests : GameTest
{
    /// <summary>
    /// xUnit builds a new instance for each test, so the shared call list is emptied before every
    /// test and each expected sequence starts from nothing.
    /// </summary>
    public AnalyticsTests() => Umeng.Analytics.Calls.Clear();

    [Fact]
    public void UmengManagerKeptIntoTheFightReportsPauseResumeAndQuit()
    {
        StartGame();
        Run("pause", "resume", "quit");
        Assert.Equal(new[] { "onPause()", "onResume()", "onKillProcess()" }, Umeng.Analytics.Calls);
    }

    [Fact]
    public void ExampleStartsTheSessionAndSendsOneLevelEventPerClick()
    {
        Player.Load(Scenes.Example);
        Run("gui StartLevel", "gui FinishLevel", "wait 1");
        Assert.Equal(new[] { "StartWithAppKeyAndChannelId(app key, App Store)", "SetLogEnabled(true)",
            "StartLevel(your level name)", "FinishLevel(your level name)" }, Umeng.Analytics.Calls);
    }

    void EnterFirstStage() => Run("click HomePoint/Arcade", "click Day_item#1", "wait 3");

    [Fact]
    public void HeroHealthTextFallsAsTheHeroTakesHits()
    {
        StartGame();
        EnterFirstStage();
        Assert.Equal("100 / 100", Text("player/health_value"));
        Run("wait 20");
        Character hero = Find("player").GetComponent<Character>();
        Assert.True(hero.Blood < 100);
        Assert.Equal(hero.Blood + " / 100", Text("player/health_value"));
    }

    [Fact]
    public void GizmosDrawTheEdgesOfALiveDamageBox()
    {
        StartGame();
        EnterFirstStage();
        DamageBox box = null;
        WaitFor(() => (box = UnityEngine.Object.FindObjectsOfType<DamageBox>().FirstOrDefault()) != null, 20);
        string drawn = Printed("gizmos");
        Vector2 size = box.GetComponent<BoxCollider2D>().size;
        // The points a and b are the two bottom corners of the collider box. For p (0, 0) and size
        // (2, 1), a is (-1, -0.5) and b is (1, -0.5), which is the bottom edge.
        Vector3 p = box.transform.position, a = p - (Vector3)size / 2, b = p + new Vector3(size.x, -size.y) / 2;
        Assert.Equal(4, drawn.Split('\n').Count(l => l.StartsWith("gizmo line")));
        Assert.Contains("gizmo line " + a + " -> " + b, drawn);
    }
}
