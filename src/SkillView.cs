/*
 * Tabbed equipment screen with helmet, scarf, skill and arrow tabs plus coin and rewarded-ad
 * counters. InitOnce resolves all child objects by path and wires the buttons. Each tab click
 * shows its own detail panel, hides the other three and toggles the unchose overlays so only the
 * chosen tab looks pressed; the helmet and scarf tabs also set up their panel and move it to the
 * equipped item. Back pops the context stack, the coin button pushes a purchase context, and a
 * finished ad raises the saved video count and posts WatchAdsEnd.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ZendaRa.StrategyGameKit;
using ZendaRa;

public class SkillView : BaseView
{

    /// <summary>
    /// Points at this view only while it is enabled, so other code can refresh it, e.g. through
    /// ShowCoin; it is null otherwise.
    /// </summary>
    public static SkillView instance;

    private Button backButton;
    private Button helButton;
    private Button scartButton;
    private Button skillButton;

    private Button arrowButton;

    private Button coinButton;
    private Button adsButton;
    private Text coinText;
    private Text adsText;
    private GameObject helDetail;
    private GameObject scartDetail;
    private GameObject skillDetail;

    private GameObject arrowDetail;

    private GameObject helImageUnPressed;
    private GameObject scarfImageUnPressed;
    private GameObject skillImageUnPressed;

    private GameObject arrowImageUnPressed;

    void OnEnable()
    {
        instance = this;
    }
    void OnDisable()
    {
        instance = null;
    }
    public override void InitOnce()
    {
        base.InitOnce();
        Init();
    }
    public override void OnEnter(BaseContext context)
    {
        base.OnEnter(context);
    }
    public override void OnExit(BaseContext context)
    {
        base.OnExit(context);
        // The view object is destroyed on exit rather than kept hidden.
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
    /// <summary>
    /// Every path below must exist under this transform; a missing child makes Find return null and
    /// the following call throw. It runs once from InitOnce, so each listener is added only once.
    /// </summary>
    void Init()
    {
        backButton = transform.Find("Back").GetComponent<Button>();
        helButton = transform.Find("BackGround/Hel").GetComponent<Button>();
        scartButton = transform.Find("BackGround/Scart").GetComponent<Button>();
        skillButton = transform.Find("BackGround/Skill").GetComponent<Button>();
        arrowButton = transform.Find("BackGround/Arrow").GetComponent<Button>();
        coinButton = transform.Find("Coin/BuyCoin").GetComponent<Button>();
        adsButton = transform.Find("Ads/WatchAds").GetComponent<Button>();
        coinText = transform.Find("Coin/coinIconbg/Text").GetComponent<Text>();
        adsText = transform.Find("Ads/AdsIconbg/Text").GetComponent<Text>();
        helDetail = transform.Find("BackGround/HelDetail").gameObject;
        scartDetail = transform.Find("BackGround/ScarfDetail").gameObject;
        skillDetail = transform.Find("BackGround/SkillDetail").gameObject;

        arrowDetail = transform.Find("BackGround/ArrowDetail").gameObject;

        helImageUnPressed = transform.Find("BackGround/Hel/unchose").gameObject;
        scarfImageUnPressed = transform.Find("BackGround/Scart/unchose").gameObject;
        skillImageUnPressed = transform.Find("BackGround/Skill/unchose").gameObject;

        arrowImageUnPressed = transform.Find("BackGround/Arrow/unchose").gameObject;
        // Fills both counters before any button is used.
        ShowCoin();
        backButton.onClick.AddListener(() =>
        {

            AudioManager.Instance.PlayTone(ToneType.ButtonClick);
            Singleton<ContextManager>.Instance.Pop();
        });

        helButton.onClick.AddListener(() =>
        {
            AudioManager.Instance.PlayTone(ToneType.ButtonClick);
            helDetail.SetActive(true);
            // Init runs before SetStartPosition so the panel is set up before it is positioned.
            helDetail.transform.GetComponent<HelDetail>().Init();

            // Finds the equipped helmet's index in helmetDataList; e.g. if it is the third entry,
            // the panel starts at index 2. With no match, the position stays as Init left it.
            for (int i = 0; i < GameData.Instance.helmetDataList.Count; i++)
            {
                if (GameData.Instance.profileData.CurrHelmetId == GameData.Instance.helmetDataList[i].id)
                {
                    helDetail.transform.GetComponent<HelDetail>().SetStartPosition(i);
                }
            }


            // All four tab handlers keep one rule: exactly one detail panel is active and only
            // that tab's unchose overlay is hidden.
            scartDetail.SetActive(false);
            skillDetail.SetActive(false);
            arrowDetail.SetActive(false);
            helImageUnPressed.SetActive(false);
            scarfImageUnPressed.SetActive(true);
            skillImageUnPressed.SetActive(true);
            arrowImageUnPressed.SetActive(true);
        });
        scartButton.onClick.AddListener(() =>
        {
            AudioManager.Instance.PlayTone(ToneType.ButtonClick);
            helDetail.SetActive(false);
            scartDetail.SetActive(true);

            scartDetail.transform.GetComponent<ScarfDetail>().Init();

            for (int i = 0; i < GameData.Instance.scarfDataList.Count; i++)
            {
                if (GameData.Instance.profileData.CurrScarfId == GameData.Instance.scarfDataList[i].id)
                {
                    scartDetail.transform.GetComponent<ScarfDetail>().SetStartPosition(i);
                }

            }
            skillDetail.SetActive(false);
            arrowDetail.SetActive(false);
            helImageUnPressed.SetActive(true);
            scarfImageUnPressed.SetActive(false);
            skillImageUnPressed.SetActive(true);

            arrowImageUnPressed.SetActive(true);

        });
        // Unlike the helmet and scarf tabs, the skill and arrow panels are only shown, with no
        // Init or start position.
        skillButton.onClick.AddListener(() =>
        {
            AudioManager.Instance.PlayTone(ToneType.ButtonClick);
            helDetail.SetActive(false);
            scartDetail.SetActive(false);
            skillDetail.SetActive(true);
            arrowDetail.SetActive(false);
            helImageUnPressed.SetActive(true);
            scarfImageUnPressed.SetActive(true);
            skillImageUnPressed.SetActive(false);

            arrowImageUnPressed.SetActive(true);
        });

        arrowButton.onClick.AddListener(() =>
        {
            AudioManager.Instance.PlayTone(ToneType.ButtonClick);
            helDetail.SetActive(false);
            scartDetail.SetActive(false);
            skillDetail.SetActive(false);
            arrowDetail.SetActive(true);
            helImageUnPressed.SetActive(true);
            scarfImageUnPressed.SetActive(true);
            skillImageUnPressed.SetActive(true);

            arrowImageUnPressed.SetActive(false);
        });

        coinButton.onClick.AddListener(() =>
        {
            AudioManager.Instance.PlayTone(ToneType.ButtonClick);
            Singleton<ContextManager>.Instance.Push(new BuyCoinContext());

        });

        adsButton.onClick.AddListener(() =>
        {
            AudioManager.Instance.PlayTone(ToneType.ButtonClick);
            // AdsFinshed is passed as the completion callback and runs only when the plugin calls
            // it.
            PluginManager.Instance.ShowRewardAds(AdsFinshed, RewardVideoChanel.UNITY);
        });
    }
    /// <summary>
    /// Adds one to the saved video count, shows the new value and notifies listeners of
    /// WatchAdsEnd.
    /// </summary>
    void AdsFinshed()
    {
        GameData.Instance.profileData.VideoNum++;
        adsText.text = "" + GameData.Instance.profileData.VideoNum;
        Singleton<XJEventManager>.Instance.PostNotification(XJEventType.WatchAdsEnd, this, null);
    }

    /// <summary>
    /// Public so other code can redraw the coin and video counters after they change.
    /// </summary>
    public void ShowCoin()
    {
        coinText.text = GameData.Instance.profileData.Coin + "";
        adsText.text = GameData.Instance.profileData.VideoNum + "";
    }
}
