/*
 * Home menu view. InitOnce finds its widgets, fills the coin and ad counters and the VIP texts,
 * wires click handlers once and may show a discount offer. Most buttons push a new context onto
 * ContextManager. Arcade swaps the home panel for the stage scroller, and Back swaps it back.
 * While enabled, the view listens for IAP events and credits coins after a successful purchase.
 * OnPause hides it, OnResume shows it again and refreshes the counters and tip point, and OnExit
 * destroys it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZendaRa;

public class HomeSceneMainMenuView : BaseView
{
    /// <summary>
    /// Set on every enable. PauseView calls BackToMenuEvent through this reference.
    /// </summary>
    public static HomeSceneMainMenuView instance;
    private Button arcadeButton;
    private Button rushButton;
    private Button weaponButton;
    private Button skillButton;
    private Button settingButton;
    //several buttons
    private Button coinButton;
    private Button adsButton;
    private Button vipButton;
    private Button rankButton;
    private Button backToMenu;
    private ButtonIap disCountButtonIaps;

    private Text arcadeText;
    private Text rushText;
    private Text weaponText;
    private Text skillText;
    private Text coinText;
    private Text adsText;
    private Text vipTip1Text;
    private Text vipTip2Text;
    private Text vipTip3Text;
    private Text unLockvipTip1Text;
    private Text unLockvipTip2Text;
    private Text unLockvipTip3Text;

    private GameObject homePoint;
    private GameObject processScrollRect;
    private GameObject panel;
    private GameObject disCount;
    private GameObject ownVip;
    private GameObject tipPoint;

    /// <summary>
    /// Guards listener registration, so calling InitOnce again on the same object does not add each
    /// click handler a second time.
    /// </summary>
    private bool initOnce;

    public HomeSceneMainMenuView()
    {

    }

    private void Awake()
    {
        AudioManager.Instance.PlayMusic(MusicType.GameMenu);
    }

    void OnEnable()
    {
        instance = this;
        // Paired with the removal in OnDisable. Because OnPause deactivates the object, a paused
        // menu receives no IAP events and credits no coins.
        Singleton<XJEventManager>.Instance.AddListener(XJEventType.IAP_EVENT, HideDisCountButton);
    }

    void OnDisable()
    {
        Singleton<XJEventManager>.Instance.RemoveListener(XJEventType.IAP_EVENT, HideDisCountButton);
    }

    void OnDestroy()
    {

    }

    public override void InitOnce()
    {
        base.InitOnce();
        homePoint = transform.Find("HomePoint").gameObject;
        arcadeButton = transform.Find("HomePoint/Arcade").GetComponent<Button>();
        rushButton = transform.Find("HomePoint/Rush").GetComponent<Button>();
        weaponButton = transform.Find("HomePoint/Weapon").GetComponent<Button>();
        skillButton = transform.Find("HomePoint/Skill").GetComponent<Button>();
        settingButton = transform.Find("HomePoint/setting").GetComponent<Button>();
        coinButton = transform.Find("HomePoint/Coin/BuyCoin").GetComponent<Button>();
        adsButton = transform.Find("HomePoint/Ads/WatchAds").GetComponent<Button>();
        vipButton = transform.Find("HomePoint/Vip").GetComponent<Button>();
        rankButton = transform.Find("HomePoint/ranking").GetComponent<Button>();
        backToMenu = transform.Find("ProcessScrollRect/Mask/Back").GetComponent<Button>();
        disCount = transform.Find("HomePoint/DisCount").gameObject;
        disCountButtonIaps = transform.Find("HomePoint/DisCount").GetComponent<ButtonIap>();
        arcadeText = transform.Find("HomePoint/Arcade/Text").GetComponent<Text>();
        rushText = transform.Find("HomePoint/Rush/Text").GetComponent<Text>();
        weaponText = transform.Find("HomePoint/Weapon/Text").GetComponent<Text>();
        coinText = transform.Find("HomePoint/Coin/coinIconbg/Text").GetComponent<Text>();
        adsText = transform.Find("HomePoint/Ads/AdsIconbg/Text").GetComponent<Text>();
        vipTip1Text = transform.Find("HomePoint/Vip/lock/Text1").GetComponent<Text>();
        vipTip2Text = transform.Find("HomePoint/Vip/lock/Text2").GetComponent<Text>();
        vipTip3Text = transform.Find("HomePoint/Vip/lock/Text3").GetComponent<Text>();
        unLockvipTip1Text = transform.Find("HomePoint/Vip/own/Text1").GetComponent<Text>();
        unLockvipTip2Text = transform.Find("HomePoint/Vip/own/Text2").GetComponent<Text>();
        unLockvipTip3Text = transform.Find("HomePoint/Vip/own/Text3").GetComponent<Text>();

        processScrollRect = transform.Find("ProcessScrollRect").gameObject;
        panel = transform.Find("ProcessScrollRect/Mask").gameObject;
        ownVip = transform.Find("HomePoint/Vip/own").gameObject;
        tipPoint = transform.Find("HomePoint/Weapon/tipPoint").gameObject;

        // The counters are read here and read again in OnResume, in AdsFinshed and after a
        // purchase.
        coinText.text = string.Empty + GameData.Instance.profileData.Coin;
        adsText.text = string.Empty + GameData.Instance.profileData.VideoNum;
        vipTip1Text.text = LTLocalization.GetText("95");
        vipTip2Text.text = LTLocalization.GetText("96");
        vipTip3Text.text = LTLocalization.GetText("97");
        unLockvipTip1Text.text = LTLocalization.GetText("95");
        unLockvipTip2Text.text = LTLocalization.GetText("96");
        unLockvipTip3Text.text = LTLocalization.GetText("97");


        ShowTipPoint();
        if (!initOnce)
        {
            arcadeButton.onClick.AddListener(ArcadeButtonEvent);
            rushButton.onClick.AddListener(RushButtonEvent);
            weaponButton.onClick.AddListener(WeaponButtonEvent);
            skillButton.onClick.AddListener(SkillButtonEvent);
            settingButton.onClick.AddListener(SettingButtonEvent);
            coinButton.onClick.AddListener(CoinButtonEvent);
            adsButton.onClick.AddListener(WatchAdsEvent);
            vipButton.onClick.AddListener(VipButtonEvent);
            rankButton.onClick.AddListener(ShowRankEvent);
            backToMenu.onClick.AddListener(BackToMenuEvent);
            initOnce = true;
        }

        //disCount
        int roll = UnityEngine.Random.Range(1, 100);
        if (roll <= 20 && PlayerPrefs.GetInt("useDisCount") == 0)
        {
            disCount.SetActive(true);
            disCountButtonIaps.Init(ZendaRaData.Instance.iapProductDataDictionary["10010"], IapProductType.Coin);
        }

        // Runs after the roll and overrides it, so the discount offer is hidden on the first
        // launch whatever the roll was.
        if (PlayerPrefs.GetInt("isFirstPlay") == 0)
        {
            PlayerPrefs.SetInt("isFirstPlay", 1);
            disCount.SetActive(false);
        }

        // The owned-VIP panel is only switched on here, never off.
        if (GameData.Instance.profileData.IsVip)
        {
            ownVip.SetActive(true);
        }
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
        // Deactivating also fires OnDisable, which removes the IAP listener until OnResume
        // reactivates the object.
        gameObject.SetActive(false);
    }

    public override void OnResume(BaseContext context)
    {
        base.OnResume(context);
        gameObject.SetActive(true);
        // Values can change while other views are pushed on top, so the tip point and counters are
        // refreshed on return.
        ShowTipPoint();
        adsText.text = string.Empty + GameData.Instance.profileData.VideoNum;
        coinText.text = string.Empty + GameData.Instance.profileData.Coin;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AudioManager.Instance.PlayTone(ToneType.ButtonClick);
            // QuitGameView clears Instance in OnDisable, so Escape opens the quit dialog when none
            // is showing and pops the top context when one is.
            if (QuitGameView.Instance == null)
            {
                Singleton<ContextManager>.Instance.Push(new QuitGameContext());
            }
            else
            {
                Singleton<ContextManager>.Instance.Pop();
            }
        }
        // Releasing A hides the stage scroller's mask panel.
        if (Input.GetKeyUp(KeyCode.A))
        {
            panel.SetActive(false);
        }
    }

    void ArcadeButtonEvent()
    {
        AudioManager.Instance.PlayTone(ToneType.ButtonClick);
        // Init must come before SetStartPosition because it sets the spacing and panel that
        // SetStartPosition uses. The index subtracts 101. For example, CurrStageProcess 105 gives
        // index 4, which is the fifth day item. The helper unlocks items below 105 - 100 = 5, so
        // index 4 is the last unlocked day.
        processScrollRect.GetComponent<ProcessScrollRectHelper>().Init();
        processScrollRect.GetComponent<ProcessScrollRectHelper>().SetStartPosition(GameData.Instance.profileData.CurrStageProcess - 101);
        homePoint.SetActive(false);
        processScrollRect.SetActive(true);
    }

    void RushButtonEvent()
    {
        AudioManager.Instance.PlayTone(ToneType.ButtonClick);
        // The mode is set before the EnterGame notification and the push, so both see RushMode.
        GameData.Instance.gameMode = GameMode.RushMode;
        Singleton<XJEventManager>.Instance.PostNotification(XJEventType.EnterGame, this, null);
        Singleton<ContextManager>.Instance.Push(new FightContext());
    }

    void WeaponButtonEvent()
    {
        AudioManager.Instance.PlayTone(ToneType.ButtonClick);

        Singleton<ContextManager>.Instance.Push(new ShopViewContext());
    }

    void SkillButtonEvent()
    {
        AudioManager.Instance.PlayTone(ToneType.ButtonClick);

        Singleton<ContextManager>.Instance.Push(new SkillContext());
    }

    void SettingButtonEvent()
    {
        AudioManager.Instance.PlayTone(ToneType.ButtonClick);

        Singleton<ContextManager>.Instance.Push(new SettingContext());
    }
    void CoinButtonEvent()
    {
        AudioManager.Instance.PlayTone(ToneType.ButtonClick);

        Singleton<ContextManager>.Instance.Push(new BuyCoinContext());
    }
    void WatchAdsEvent()
    {
        // AdsFinshed is passed as the callback that adds one to VideoNum and redraws the ad
        // counter.
        PluginManager.Instance.ShowRewardAds(AdsFinshed, RewardVideoChanel.UNITY);
    }

    void VipButtonEvent()
    {
        AudioManager.Instance.PlayTone(ToneType.ButtonClick);

        Singleton<ContextManager>.Instance.Push(new BuyVipContext());
    }

    void ShowRankEvent()
    {
        AudioManager.Instance.PlayTone(ToneType.ButtonClick);

        PluginManager.Instance.ShowLeaderBoard();
    }

    public void BackToMenuEvent()
    {
        AudioManager.Instance.PlayTone(ToneType.ButtonClick);

        homePoint.SetActive(true);
        processScrollRect.SetActive(false);
    }
    /// <summary>
    /// The click tone plays for every IAP event, including failed ones. On success, any purchase
    /// (not only the discount) sets useDisCount, so InitOnce never offers the discount again. Each
    /// coin pack whose product id, looked up through the IAP dictionary, equals the purchased id
    /// adds its coinNum. The dictionary indexer throws KeyNotFoundException for a coin entry whose
    /// iapProductId is not a key.
    /// </summary>
    private void HideDisCountButton(object send, EventArgs args)
    {
        AudioManager.Instance.PlayTone(ToneType.ButtonClick);
        IapEventArgs arg = (IapEventArgs)args;

        if (arg.Success)
        {
            PlayerPrefs.SetInt("useDisCount", 1);
            disCount.SetActive(false);
            Dictionary<string, IapProduct> iapProductDataDictionary = ZendaRaData.Instance.iapProductDataDictionary;
            List<CoinData> coinDataList = GameData.Instance.coinDataList;
            for (int i = 0; i < coinDataList.Count; i++)
            {
                if (arg.iapProductId == iapProductDataDictionary[coinDataList[i].iapProductId].id)
                {
                    GameData.Instance.profileData.Coin += coinDataList[i].coinNum;
                    coinText.text = string.Empty + GameData.Instance.profileData.Coin;
                }
            }
        }
    }

    private void AdsFinshed()
    {
        GameData.Instance.profileData.VideoNum++;
        adsText.text = string.Empty + GameData.Instance.profileData.VideoNum;
    }

    /// <summary>
    /// Hides the tip point, then shows it when the coins strictly exceed the upgrade cost of the
    /// entry after the current tower or the current weapon. For example, with the current tower at
    /// index 2, 500 coins and towerList[3].upgradeCoinCost of 400, the tip point shows. The last
    /// entry has no successor and is skipped, and an id that matches no entry shows nothing.
    /// </summary>
    private void ShowTipPoint()
    {
        int coin = GameData.Instance.profileData.Coin;
        tipPoint.SetActive(false);
        List<TowerData> towerList = GameData.Instance.towerDataList;
        String currTowerId = GameData.Instance.profileData.CurrTowerId;
        for (int i = 0; i < towerList.Count; i++)
        {
            if (towerList[i].id == currTowerId && i != towerList.Count - 1 && coin > towerList[i + 1].upgradeCoinCost)
            {
                tipPoint.SetActive(true);
            }
        }

        List<WeaponData> list = GameData.Instance.weaponDataList;
        String currId = GameData.Instance.profileData.CurrWeaponId;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].weaponId == currId && i != list.Count - 1 && coin > list[i + 1].upgradeCoinCost)
            {
                tipPoint.SetActive(true);
            }
        }
    }
}
