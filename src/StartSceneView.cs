/*
 * Start screen that boots the framework and enables the start button only after loading succeeds.
 * Start keeps the screen awake, finds the tip text and button, creates the framework from its
 * prefab and registers LoadEventSuccess. Success shows a localized tip and wires the button to
 * load the fight scene; a timeout shows a different tip and leaves the button unwired.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ZendaRa.StrategyGameKit;
using ZendaRa;

public class StartSceneView : MonoBehaviour
{

    private Text tipText;
    private Button startButton;

    void Start()
    {
        // -1 equals SleepTimeout.NeverSleep, so the device screen stays on.
        Screen.sleepTimeout = -1;
        tipText = transform.Find("startSceneView/describe").GetComponent<Text>();
        startButton = transform.Find("startSceneView/startgameButton").GetComponent<Button>();
        ZendaRaFramework.Create("Prefab/FrameWork").loadEvent = LoadEventSuccess;
    }
    void LoadEventSuccess(LoadEvenetType type)
    {
        switch (type)
        {
            case LoadEvenetType.SUCCESS:
                {
                    tipText.gameObject.SetActive(true);
                    tipText.text = LTLocalization.GetText("162");
                    startButton.onClick.AddListener(LoadFightScene);
                    break;
                }
            case LoadEvenetType.NETWORK_TIMEOUT:
                {
                    tipText.gameObject.SetActive(true);
                    tipText.text = LTLocalization.GetText("2");
                    break;
                }
        }


    }

    void LoadFightScene()
    {
        AudioManager.Instance.PlayTone(ToneType.ButtonClick);
        // Disabling the button component stops a second click from starting another load.
        startButton.enabled = false;
        tipText.gameObject.SetActive(false);
        SMSceneManager.Instance.LoadScreen(SceneType.FIGHTSCENE);
    }
}
