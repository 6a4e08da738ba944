using UnityEngine.SceneManagement;
using Xunit;
using ZendaRa;

public class StartSceneTests : GameTest
{
    [Fact]
    public void StartButtonLoadsTheFightSceneOnceLoadingIsDone()
    {
        Player.Load(Scenes.Start);
        Run("click startSceneView/startgameButton");
        // Right after the first click, the active scene is still Start.
        Assert.Equal(Scenes.Start, SceneManager.ActiveSceneName);

        Run("wait 1");
        Assert.Equal(LTLocalization.GetText("162"), Text("startSceneView/describe"));
        // Without this, an empty localized string would let the previous check pass against a
        // blank label.
        Assert.NotEqual("", LTLocalization.GetText("162"));

        Run("click startSceneView/startgameButton", "wait 1");
        // The second click, made after the wait, is what switches the active scene to Fight.
        Assert.Equal(Scenes.Fight, SceneManager.ActiveSceneName);
        Assert.NotNull(Find("HomePoint/Arcade"));
    }
}
