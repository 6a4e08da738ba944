/*
 * Quit confirmation dialog. Confirm terminates the process, and cancel pops this context. Instance
 * is set in OnEnable and cleared in OnDisable, and the home menu reads it to decide whether Escape
 * opens or closes the dialog. OnEnter and OnExit toggle the object's active state, so exiting also
 * clears Instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using ZendaRa;

public class QuitGameView : BaseView
{
    public static QuitGameView Instance;
    private Button quitYes;
    private Button quitNo;
    private Text describe;
    private Text quitYesText;
    private Text quitNoText;

    public QuitGameView()
    {
    }

    public override void InitOnce()
    {
        base.InitOnce();
        quitYes = transform.Find("confirm").GetComponent<Button>();
        quitNo = transform.Find("cancel").GetComponent<Button>();
        describe = transform.Find("Image/Image/Text").GetComponent<Text>();
        quitYesText = transform.Find("confirm/Text").GetComponent<Text>();
        quitNoText = transform.Find("cancel/Text").GetComponent<Text>();
        describe.text = LTLocalization.GetText("67");
        quitYesText.text = LTLocalization.GetText("92");
        quitNoText.text = LTLocalization.GetText("49");
        quitYes.onClick.AddListener(() =>
        {
            AudioManager.Instance.PlayTone(ToneType.ButtonClick);
            // Process.Kill ends the current process at once.
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        });
        // Clearing first means repeated InitOnce calls leave one cancel handler.
        quitNo.onClick.RemoveAllListeners();
        quitNo.onClick.AddListener(() =>
        {
            AudioManager.Instance.PlayTone(ToneType.ButtonClick);
            Singleton<ContextManager>.Instance.Pop();
        });
    }

    void OnEnable()
    {
        Instance = this;
    }

    void OnDisable()
    {
        Instance = null;
    }

    public override void OnEnter(BaseContext context)
    {
        base.OnEnter(context);
        gameObject.SetActive(true);
    }

    public override void OnExit(BaseContext context)
    {
        base.OnExit(context);
        // Deactivating fires OnDisable, which sets Instance to null.
        gameObject.SetActive(false);
    }

    public override void OnPause(BaseContext context)
    {
        base.OnPause(context);
    }

    public override void OnResume(BaseContext context)
    {
        base.OnResume(context);
    }
}
