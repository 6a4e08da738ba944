/*
 * Builds each scene's objects in code. RegisterAll maps the three scene names to builder callbacks
 * that SceneManager.LoadScene runs. The builders share helpers for the camera and for the canvas
 * with its event system. The start scene gets a view with an inactive description text and a start
 * button; the fight scene gets a moving camera, a backdrop and the fight manager.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ZendaRa.StrategyGameKit;

// What Unity would load with each scene: the scene's own objects; everything else comes from the game.
public static class Scenes
{
    public const string Start = "StartScene", Fight = "FightScene", Example = "ExampleScene";

    public static void RegisterAll()
    {
        SceneManager.Register(Start, BuildStart);
        SceneManager.Register(Fight, BuildFight);
        // global:: is needed because inside Scenes the name Example refers to the string constant.
        SceneManager.Register(Example, () => new GameObject("Example").AddComponent<global::Example>());
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        // Passing false keeps the child's local transform as created instead of preserving its
        // world position.
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    static void Camera(bool withCameraMove)
    {
        GameObject cam = new GameObject("Main Camera");
        cam.transform.position = new Vector3(0, 0, -10);
        Camera camera = cam.AddComponent<Camera>();
        // Orthographic size is half the visible height in world units, so the camera shows 10.8
        // units from top to bottom.
        camera.orthographicSize = 5.4f;
        if (withCameraMove) cam.AddComponent<CameraMove>();
    }

    static GameObject Canvas()
    {
        // Driver builds its click and drag events from EventSystem.current, so every scene with a
        // canvas also gets an EventSystem.
        new GameObject("EventSystem").AddComponent<EventSystem>();
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<RectTransform>();
        canvas.AddComponent<Canvas>();
        return canvas;
    }

    static void BuildStart()
    {
        Camera(false);
        GameObject canvas = Canvas();
        canvas.AddComponent<StartSceneView>();
        GameObject view = Child(canvas, "startSceneView");
        GameObject describe = Child(view, "describe");
        describe.AddComponent<Text>();
        // Created and then deactivated, so the object exists in the hierarchy but starts inactive.
        describe.SetActive(false);
        Child(view, "startgameButton").AddComponent<Button>();
        new GameObject("UmengManager").AddComponent<UmengManager>();
    }

    static void BuildFight()
    {
        Camera(true);
        Canvas();
        GameObject backdrop = new GameObject("BackGroundControl");
        backdrop.AddComponent<BackGroundControl>().showPositon = new Vector3(0, 0, 0);
        backdrop.transform.localPosition = new Vector3(0, 12, 0);
        new GameObject("FightSceneManager").AddComponent<FightSceneManager>();
    }
}
