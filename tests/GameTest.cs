using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZendaRa;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh game on the player with a data folder of its own.
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter Output = new StringWriter();
    protected readonly string DataDir = Path.Combine(Path.GetTempPath(), "archery-test-" + Guid.NewGuid().ToString("N"));
    protected Driver Player;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
        Reset();
        UnityEngine.Random.InitState(7);
        Player = new Driver(Output);
    }

    // A restart: the engine and the game's own singletons start over, the saved data stays.
    protected void Reset()
    {
        Assert.Empty(PlayerLoop.Exceptions);
        PlayerLoop.Reset();
        foreach (Type t in new[] { typeof(XJEventManager), typeof(UIManager), typeof(ContextManager) })
            typeof(Singleton<>).MakeGenericType(t).GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
    }

    protected void Run(params string[] lines)
    {
        foreach (string line in lines) Player.Execute(line);
    }

    // Start scene, loading, start button: the home menu of the fight scene.
    protected void StartGame()
    {
        Player.Load(Scenes.Start);
        Run("wait 1", "click startSceneView/startgameButton", "wait 1");
    }

    protected static GameObject Find(string path) => Driver.FindPath(path);

    protected static string Text(string path) => Find(path)?.GetComponent<Text>()?.text;

    protected static GameData Data => GameData.Instance;

    protected static bool Shown(string path) => Find(path) is GameObject g && g.activeInHierarchy && g.transform.lossyScale.x != 0;

    protected static bool Enabled(string path) => Find(path).GetComponent<Button>().interactable;

    // What the lines print to the console (the leaderboard, gizmos).
    protected string Printed(params string[] lines)
    {
        StringWriter printed = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(printed);
        try { Run(lines); } finally { Console.SetOut(console); }
        return printed.ToString();
    }

    protected void WaitFor(Func<bool> done, float seconds = 30)
    {
        for (int i = 0; i < seconds / Driver.FrameTime && !done(); i++) Player.Frames(1);
        Assert.True(done());
    }

    // An opponent of that NPC on the ground lane at x.
    protected static ZendaRa.StrategyGameKit.Character Spawn(string npc, float x)
    {
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Character/opponent" + Data.npcDataDictionary[npc].modelAction));
        go.transform.position = new Vector3(x, -3.34f, 0);
        ZendaRa.StrategyGameKit.Character c = go.GetComponent<ZendaRa.StrategyGameKit.Character>();
        c.Initialize(ZendaRa.StrategyGameKit.CharacterType.Opponent, npc);
        return c;
    }

    public void Dispose()
    {
        Exception[] thrown = PlayerLoop.Exceptions.ToArray();
        PlayerLoop.Reset();
        try { Directory.Delete(DataDir, true); } catch (IOException) { }
        Assert.Empty(thrown);
    }
}
