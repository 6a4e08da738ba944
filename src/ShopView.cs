/*
 * Runs the shop screen. It has a weapon tab and a tower tab, a coin counter whose button pushes
 * the buy-coin screen, and a button that plays a reward ad to raise the profile's video count.
 * Init, run from InitOnce, finds the widgets, shows the counts and the upgrade hint dots, and
 * hooks the buttons. While another context sits on top, the view is hidden by scaling, and on
 * resume the counts are read again from the profile.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ZendaRa;
using ZendaRa.StrategyGameKit;

public class ShopViewContext:BaseContext
{
    public ShopViewContext():base(Singleton<UIManager>.Instance.GetUIType("ShopView"))
    {
        
    }
}

public class ShopView:BaseView
{
    /// <summary>
    /// Set while enabled so other code can reach this view, for example its public coinText, and
    /// null while disabled.
    /// </summary>
    public static ShopView instance = null;
    Button backButton;
    Button weaponButton;
    Button towerButton;
    Button coinButton;
    Button adsButton;

    GameObject unChoseWeaponImage;
    GameObject unChoseTowerImage;

    GameObject weaponTipPoint;
    GameObject towerTipPoin;

    [HideInInspector]
    public Text coinText;
    Text adsText;

    GameObject weaponDetail;
    GameObject towerDetail;
    static UnityAction cachedActionFirst;
    static UnityAction cachedActionSecond; 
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
        // The view is destroyed on exit instead of being kept for the next visit.
        Destroy(gameObject);
    }

    public override void OnPause(BaseContext context)
    {
        base.OnPause(context);

        // Scaling to zero hides the view without disabling it, so OnDisable does not run and
        // instance stays set while paused.
        gameObject.transform.localScale = Vector3.zero;
    }

    public override void OnResume(BaseContext context)
    {
        base.OnResume(context);
        gameObject.transform.localScale = Vector3.one;
        // Both counts are re-read from the profile, so changes made while the view was paused show
        // on return.
        coinText.text = GameData.Instance.profileData.Coin + string.Empty;
        adsText.text = GameData.Instance.profileData.VideoNum + string.Empty;
    }

    void Init()
    {
        backButton = transform.Find("Back").GetComponent<Button>();
        weaponButton = transform.Find("BackGround/Weapon").GetComponent<Button>();
        towerButton = transform.Find("BackGround/Tower").GetComponent<Button>();
        coinButton = transform.Find("Coin/BuyCoin").GetComponent<Button>();
        adsButton = transform.Find("Ads/WatchAds").GetComponent<Button>();

        unChoseWeaponImage = transform.Find("BackGround/Weapon/chose").gameObject;
        unChoseTowerImage = transform.Find("BackGround/Tower/chose").gameObject;

        weaponTipPoint = transform.Find("BackGround/WeaponDetail/UpgradeButton/Image").gameObject;
        towerTipPoin = transform.Find("BackGround/TowerDetail/UpgradeButton/Image").gameObject;

        coinText = transform.Find("Coin/coinIconbg/Text").GetComponent<Text>();
        adsText = transform.Find("Ads/AdsIconbg/Text").GetComponent<Text>();
        weaponDetail = transform.Find("BackGround/WeaponDetail").gameObject;
        towerDetail = transform.Find("BackGround/TowerDetail").gameObject;

        ShowCoin();
        ShowTipPoint();
        backButton.onClick.AddListener(()=> { Singleton<ContextManager>.Instance.Pop(); });
        // Each tab shows its own detail panel and chose image and hides the other tab's pair.
        weaponButton.onClick.AddListener(()=> {
            ZendaRa.AudioManager.Instance.PlayTone(ToneType.ButtonClick);
            weaponDetail.SetActive(true);
            towerDetail.SetActive(false);
            unChoseWeaponImage.SetActive(true);
            unChoseTowerImage.SetActive(false);
        });
        towerButton.onClick.AddListener(()=> {
            ZendaRa.AudioManager.Instance.PlayTone(ToneType.ButtonClick);
            weaponDetail.SetActive(false);
            towerDetail.SetActive(true);
            unChoseWeaponImage.SetActive(false);
            unChoseTowerImage.SetActive(true);
        });
        coinButton.onClick.AddListener(()=> {
            ZendaRa.AudioManager.Instance.PlayTone(ToneType.ButtonClick);
            Singleton<ContextManager>.Instance.Push(new BuyCoinContext());
        });
        adsButton.onClick.AddListener(()=> {
            ZendaRa.AudioManager.Instance.PlayTone(ToneType.ButtonClick);
            // AdsFinshed runs as the reward callback and adds one to the video count.
            PluginManager.Instance.ShowRewardAds(AdsFinshed, RewardVideoChanel.UNITY);
        });
    }

    void AdsFinshed()
    {
        GameData.Instance.profileData.VideoNum++;
        adsText.text = string.Empty + GameData.Instance.profileData.VideoNum;
    }
    public void ShowCoin()
    {
        coinText.text = GameData.Instance.profileData.Coin + string.Empty;
        adsText.text = GameData.Instance.profileData.VideoNum + string.Empty;
    }

    /// <summary>
    /// Hides both hint dots, then shows a dot for each item type whose next upgrade the player can
    /// afford, and switches to that tab.
    /// </summary>
    public void ShowTipPoint()
    {
        int coin = GameData.Instance.profileData.Coin;
        towerTipPoin.SetActive(false);
        weaponTipPoint.SetActive(false);

        List<TowerData> towerList = GameData.Instance.towerDataList;
        string currTowerId = GameData.Instance.profileData.CurrTowerId;
        for (int i = 0; i < towerList.Count; i++)
        {
            if (towerList[i].id == currTowerId)
            {
                // The last tower has no next one. The cost test is strict, so 500 coins against a
                // 500 cost shows no dot.
                if ((i != towerList.Count - 1) && (coin > towerList[i + 1].upgradeCoinCost))
                {
                    towerTipPoin.SetActive(true);
                    weaponDetail.SetActive(false);
                    towerDetail.SetActive(true);
                    unChoseWeaponImage.SetActive(false);
                    unChoseTowerImage.SetActive(true);
                }
            }
        }

        List<WeaponData> weaponList = GameData.Instance.weaponDataList;
        string currWeaponId = GameData.Instance.profileData.CurrWeaponId;
        for (int i = 0; i < weaponList.Count; i++)
        {
            if (weaponList[i].weaponId == currWeaponId)
            {
                // Weapons are checked after towers, so when both qualify both dots show but the
                // weapon tab ends up selected.
                if ((i != weaponList.Count - 1) && (coin > weaponList[i + 1].upgradeCoinCost))
                {
                    weaponTipPoint.SetActive(true);
                    weaponDetail.SetActive(true);
                    towerDetail.SetActive(false);
                    unChoseWeaponImage.SetActive(true);
                    unChoseTowerImage.SetActive(false);
                }
            }
        }
    }
}
