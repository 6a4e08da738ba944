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
        Stubs.Services.Store.AnswerPaidForTests(false);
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

    public void Dispose()
    {
        Exception[] thrown = PlayerLoop.Exceptions.ToArray();
        PlayerLoop.Reset();
        try { Directory.Delete(DataDir, true); } catch (IOException) { }
        Assert.Empty(thrown);
    }
}
