/*
 * Implements the VIP purchase screen. Init finds the child widgets by path, binds the IAP button
 * to the "1000" product entry and fills the tip texts. It also swaps the buy button for the
 * assist-line toggle when the profile is already VIP. While the view is enabled it listens for IAP
 * events, and a successful purchase of that same product grants VIP in the profile and switches
 * the buttons in place. Resuming runs Init again, and exiting destroys the view.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ZendaRa;

public class BuyVipView :BaseView {

    private Button backButton;
    private Button useAssistLineButton;
    private ButtonIap buyVipButtonIap;

    private Text tipText1;
    private Text tipText2;
    private Text tipText3;
    private Text useAssistLineTipText;

    private GameObject assistLineIcon;
    private GameObject buyVipButton;
    private GameObject assistLineButton;

    /// <summary>
    /// Local copy of profileData.IsUseGuideLine. Init loads it only for VIP profiles, and
    /// UseAssistLine writes every toggle straight back to the profile.
    /// </summary>
    private bool isUseAssistLine;

    /// <summary>
    /// Registering on enable and removing on disable keeps exactly one Success listener for each
    /// enabled period.
    /// </summary>
    private void OnEnable()
    {
        Singleton<XJEventManager>.Instance.AddListener(XJEventType.IAP_EVENT,Success);
    }

    private void OnDisable()
    {
        Singleton<XJEventManager>.Instance.RemoveListener(XJEventType.IAP_EVENT, Success);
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
        // Destroying the object on exit means this instance is never shown again after it leaves
        // the stack.
        Destroy(gameObject);
    }

    public override void OnPause(BaseContext context)
    {
        base.OnPause(context);
    }

    public override void OnResume(BaseContext context)
    {
        base.OnResume(context);
        // Running Init again lets the VIP state and the toggle icon pick up profile changes made
        // while the view was paused.
        Init();
    }

    private void Init()
    {
        backButton = transform.Find("Back").GetComponent<Button>();
        useAssistLineButton = transform.Find("background/AssistLineButton").GetComponent<Button>();
        buyVipButtonIap = transform.Find("background/BuyVipButton").GetComponent<ButtonIap>();

        tipText1 = transform.Find("background/Image/tip1").GetComponent<Text>();
        tipText2 = transform.Find("background/Image/tip2").GetComponent<Text>();
        tipText3 = transform.Find("background/Image/tip3").GetComponent<Text>();
        useAssistLineTipText = transform.Find("background/AssistLineButton/Text").GetComponent<Text>();

        assistLineIcon = transform.Find("background/AssistLineButton/Icon").gameObject;
        assistLineButton = transform.Find("background/AssistLineButton").gameObject;
        buyVipButton = transform.Find("background/BuyVipButton").gameObject;

        // There is no else branch. For non-VIP profiles the buttons keep their current active
        // state and isUseAssistLine keeps its previous value.
        if (GameData.Instance.profileData.IsVip)
        {
            buyVipButton.SetActive(false);
            assistLineButton.SetActive(true);
            isUseAssistLine = GameData.Instance.profileData.IsUseGuideLine;
            assistLineIcon.SetActive(isUseAssistLine);
        }

        // Init runs again on resume, so the old listeners go first and one click runs Back or
        // UseAssistLine once.
        backButton.onClick.RemoveAllListeners();
        backButton.onClick.AddListener(Back);
        useAssistLineButton.onClick.RemoveAllListeners();
        useAssistLineButton.onClick.AddListener(UseAssistLine);
        // The dictionary indexer throws KeyNotFoundException if "1000" is missing from
        // iapProductDataDictionary.
        buyVipButtonIap.Init(ZendaRaData.Instance.iapProductDataDictionary["1000"], IapProductType.Vip);

        tipText1.text = LTLocalization.GetText("98");
        tipText2.text = LTLocalization.GetText("99");
        tipText3.text = LTLocalization.GetText("100");
        useAssistLineTipText.text = LTLocalization.GetText("101");
    }

    private void Back() {
        AudioManager.Instance.PlayTone(ToneType.ButtonClick);
        // The main menu's InitOnce runs before this context is popped.
        HomeSceneMainMenuView.instance.InitOnce();
        Singleton<ContextManager>.Instance.Pop();
    }

    private void UseAssistLine()
    {
        AudioManager.Instance.PlayTone(ToneType.ButtonClick);
        // A false value becomes true here, is saved to the profile and then shows the icon.
        isUseAssistLine = !isUseAssistLine;
        GameData.Instance.profileData.IsUseGuideLine = isUseAssistLine;
        assistLineIcon.SetActive(isUseAssistLine);
    }

    private void Success(object sender, EventArgs args)
    {
        // The direct cast throws InvalidCastException if an IAP_EVENT carries some other EventArgs
        // type.
        IapEventArgs _args = (IapEventArgs)args;
        
        // Purchases of any other product id are ignored here.
        if (_args.Success && _args.iapProductId == ZendaRaData.Instance.iapProductDataDictionary["1000"].id)
        {
            GameData.Instance.profileData.IsVip = true;
            GameData.Instance.profileData.IsUseGuideLine = true;
            isUseAssistLine = true;
            assistLineIcon.SetActive(isUseAssistLine);
            // Each success event adds 50 to each of the three counters, so a StormSkillNum of 3
            // becomes 53.
            GameData.Instance.profileData.StormSkillNum += 50;
            GameData.Instance.profileData.FireSkillNum += 50;
            GameData.Instance.profileData.IceSkillNum += 50;
            PluginManager.Instance.SetDontShowAds();
            buyVipButton.SetActive(false);
            assistLineButton.SetActive(true);
        }
    }
}
