/*
 * Pause dialog with continue, quit and restart buttons wired in InitOnce. Continue pops this
 * context. Quit restores the menu music, puts the home menu back on its home panel, pops twice and
 * posts GameEnd. Restart pops and reinitialises FightView. OnDisable unpauses TimeManager and
 * destroys the object, so every route that hides the dialog resumes time.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ZendaRa;

public class PauseView : BaseView
{
    private Button continueButton;
    private Button quitButton;
    private Button restartButton;
    private Text continueText;
    private Text quitText;
    private Text restartText;

    public PauseView()
    {

    }
    
    void OnEnable()
    {
        
    }

    void OnDisable()
    {
        // Unpausing here covers any path that deactivates the view, not only OnExit.
        TimeManager.Instance.UnPause(true);
        Destroy(gameObject);
    }
    
    public override void InitOnce()
    {
        base.InitOnce();
        continueButton = transform.Find("continue").GetComponent<Button>();
        quitButton = transform.Find("quit").GetComponent<Button>();
        restartButton = transform.Find("restart").GetComponent<Button>();

        continueText = transform.Find("continue/Text").GetComponent<Text>();
        quitText = transform.Find("quit/Text").GetComponent<Text>();
        restartText = transform.Find("restart/Text").GetComponent<Text>();
        continueText.text = LTLocalization.GetText("91");
        quitText.text = LTLocalization.GetText("92");
        restartText.text = LTLocalization.GetText("152");
        continueButton.onClick.AddListener(()=> 
        {
            AudioManager.Instance.PlayTone(ToneType.ButtonClick);
            Singleton<ContextManager>.Instance.Pop();
        });
        quitButton.onClick.AddListener(()=> 
        {
            AudioManager.Instance.PlayTone(ToneType.ButtonClick);
            AudioManager.Instance.StopMusic();
            AudioManager.Instance.PlayMusic(MusicType.GameMenu);
            // The static home view is reset to its home panel before the pops, so it shows that
            // panel when it becomes visible again.
            HomeSceneMainMenuView.instance.BackToMenuEvent();
            Singleton<ContextManager>.Instance.Pop();
            // The second pop also removes the context that was below this dialog. GameEnd is
            // posted only after both pops.
            Singleton<ContextManager>.Instance.Pop();
            Singleton<XJEventManager>.Instance.PostNotification(XJEventType.GameEnd, this, null);
        });
        restartButton.onClick.AddListener(()=> 
        {
            AudioManager.Instance.PlayTone(ToneType.ButtonClick);
            Singleton<ContextManager>.Instance.Pop();
            // FightView.Instance.Init runs after the pop has removed this dialog.
            FightView.Instance.Init();
        });
    }

    public override void OnEnter(BaseContext context)
    {
        base.OnEnter(context);
    }

    public override void OnExit(BaseContext context)
    {
        base.OnExit(context);
        Destroy(gameObject);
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
