/*
 * Shows the end-of-round panel for a win or a loss and applies the result to the saved profile.
 * InitOnce finds the panel's children, reads the win flag and branches to WinView or FailView,
 * which set the texts, grant the stage reward and wire the control button. For a coin reward,
 * CoinCache credits the profile at once and then starts RefreshCoin and ParticleCoin to animate
 * the counter, the total and flying coins. The Shop button pushes a shop context; while it is on
 * top, OnPause hides this panel by scaling it and OnResume shows it again with a fresh total.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ZendaRa;

public class EndView : BaseView
{
    private GameObject rewardObject;
    private GameObject tipPointObject;
    private Button menuButton;
    private Button shopButton;
    private Button controlButton;
    private Text tittleText;
    private Text coinText;
    private Text controlText;
    private Text totalCoinText;
    private Text backMenuText;
    private Text shopText;
    private ParticleSystem particle;
    private bool isWin;
    /// <summary>
    /// Value shown in the reward counter while it counts up from 0 to rewardGold.
    /// </summary>
    private int coinCache;
    /// <summary>
    /// Coin total from before the reward; it is also the animated value shown in the total counter.
    /// </summary>
    private int preGold;
    private int rewardGold;
    private int firstPassReward;
    private StageData stageData;
    /// <summary>
    /// Captured from the reward icon in CoinCache and used as the centre of the area where flying
    /// coins spawn.
    /// </summary>
    private Vector3 ParticleStartPositon = new Vector3(0, 0, 0);
    /// <summary>
    /// Position of the total coin icon, set in InitOnce; every flying coin ends its path here.
    /// </summary>
    private Vector3 ParticleEndPostion = new Vector3(0, 0, 0);
    private FinishRewardType finishRewardType;

    void OnEnable()
    {
        PluginManager.Instance.RequestInterstitial(AdsPosition.GameMiddle);
    }

    void OnDisable()
    {
        
    }

    public override void InitOnce()
    {
        base.InitOnce();
        // Stage keys are offset by 100, so entering stage 3 reads the entry "103".
        if (GameData.Instance.gameMode == GameMode.ArcadeMode) stageData = GameData.Instance.stageDataDictionary[(GameData.Instance.dataUnion.currEnterStage + 100) + ""];
        
        rewardObject = transform.Find("background/CoinIcon").gameObject;
        tipPointObject = transform.Find("background/Shop/tipPoint").gameObject;
        menuButton = transform.Find("background/BackMenu").GetComponent<Button>();
        shopButton = transform.Find("background/Shop").GetComponent<Button>();
        controlButton = transform.Find("background/Control").GetComponent<Button>();
        tittleText = transform.Find("background/Image/Tittle").GetComponent<Text>();
        coinText = transform.Find("background/CoinText").GetComponent<Text>();
        controlText = transform.Find("background/Control/Text").GetComponent<Text>();
        totalCoinText = transform.Find("coinbackground/Text").GetComponent<Text>();
        backMenuText = transform.Find("background/BackMenu/Text").GetComponent<Text>();
        shopText = transform.Find("background/Shop/Text").GetComponent<Text>();
        ParticleEndPostion = transform.Find("coinbackground/coinIcon").transform.position;
        backMenuText.text = LTLocalization.GetText("163");
        shopText.text = LTLocalization.GetText("164");
        totalCoinText.text = GameData.Instance.profileData.Coin + "";
        menuButton.onClick.AddListener(BackMenu);
        shopButton.onClick.AddListener(Shop);
        // Must be read before WinView, because the coin coroutine sets the profile's coin to
        // preGold + rewardGold during its synchronous first step.
        preGold = GameData.Instance.profileData.Coin;
        isWin = GameData.Instance.dataUnion.isWin;
        if (isWin)
        {
            WinView();
        }
        else {
            FailView();
        }
        // Safe after WinView: the count-up tween reads coinCache only after the 0.8 second wait in
        // CoinCache.
        coinCache = 0;
        ShowTipPoint();
    }

    public override void OnEnter(BaseContext context)
    {
        base.OnEnter(context);
    }

    public override void OnExit(BaseContext context)
    {
        base.OnExit(context);
        // The view is destroyed on exit, so InitOnce runs again on a new instance each time the
        // panel opens.
        Destroy(gameObject);
    }

    public override void OnPause(BaseContext context)
    {
        base.OnPause(context);
        // Scaling to zero hides the panel without deactivating it, so OnDisable does not run and
        // running coroutines keep going.
        gameObject.transform.localScale = Vector3.zero;
    }

    public override void OnResume(BaseContext context)
    {
        base.OnResume(context);
        tipPointObject.SetActive(false);
        // The total is re-read from the profile because it may have changed while this panel was
        // paused.
        totalCoinText.text = string.Empty + GameData.Instance.profileData.Coin;
        gameObject.transform.localScale = Vector3.one;
    }

    private void ShowTipPoint() { 
       int currCoin = GameData.Instance.profileData.Coin;
       List<WeaponData> weaponList = GameData.Instance.weaponDataList;
       string weaponId = GameData.Instance.profileData.CurrWeaponId;
        for(int i=0;i< weaponList.Count;i++)
        {
            // The last item is skipped so i+1 stays in range; the tip shows only if coins strictly
            // exceed the next item's upgrade cost, e.g. 500 coins against a cost of 500 shows
            // nothing.
            if(weaponList[i].weaponId == weaponId && i!= weaponList.Count-1 && currCoin > weaponList[i+1].upgradeCoinCost) {
                tipPointObject.SetActive(true);
            }
        }

        List<TowerData> towerList = GameData.Instance.towerDataList;
        string towerId = GameData.Instance.profileData.CurrTowerId;
        for (int i = 0; i < towerList.Count; i++)
        {
            if (towerList[i].id == towerId && i != towerList.Count - 1 && currCoin > towerList[i + 1].upgradeCoinCost)
            {
                tipPointObject.SetActive(true);
            }
        }
    }
    
    private void BackMenu() {
        AudioManager.Instance.PlayTone(ToneType.ButtonClick);
        AudioManager.Instance.StopMusic();
        AudioManager.Instance.PlayMusic(MusicType.GameMenu);
        HomeSceneMainMenuView.instance.BackToMenuEvent();
        Singleton<XJEventManager>.Instance.PostNotification(XJEventType.GameEnd,this);
        // Pop is called twice, removing this panel's context and the one beneath it.
        Singleton<ContextManager>.Instance.Pop();
        Singleton<ContextManager>.Instance.Pop();
    }

    private void Shop() {
        AudioManager.Instance.PlayTone(ToneType.ButtonClick);
        Singleton<ContextManager>.Instance.Push(new ShopViewContext());
    }

    private void WinView() {
        AudioManager.Instance.PlayTone(ToneType.Win);
        tittleText.text = LTLocalization.GetText("82");
        controlText.text = LTLocalization.GetText("55");
        // The first-clear bonus applies only when this stage is the furthest unlocked one; e.g.
        // first reward 50 plus finish reward 20 gives 70, and a replay gives 20.
        if (int.Parse(stageData.id) == GameData.Instance.profileData.CurrStageProcess)
        {
            rewardGold = stageData.firstFinishReward + stageData.finishRewardNum;
        }
        else {
            rewardGold = stageData.finishRewardNum;
        }
        // The Coin case adds rewardGold to the profile inside CoinCache; the skill cases add it as
        // skill uses, as the text shows.
        switch (stageData.finishRewardType) {
            case FinishRewardType.Coin:
                coinText.text = "0";
                StartCoroutine(CoinCache());
                break;
            case FinishRewardType.FireTimes:
                coinText.text = string.Empty + rewardGold;
                GameData.Instance.profileData.FireSkillNum += rewardGold;
                break;
            case FinishRewardType.IceTimes:
                coinText.text = string.Empty + rewardGold;
                GameData.Instance.profileData.IceSkillNum += rewardGold;
                break;
            case FinishRewardType.StormTimes:
                coinText.text = string.Empty + rewardGold;
                GameData.Instance.profileData.StormSkillNum += rewardGold;
                break;
        }
        // Checked after the reward, so the first-clear test above still sees the old progress
        // value.
        if (GameData.Instance.profileData.CurrStageProcess == GameData.Instance.dataUnion.currEnterStage + 100)
        {
            GameData.Instance.profileData.CurrStageProcess += 1;
            // E.g. with 3 arcade stages, clearing stage 3 moves progress to 104, and 104 - 100 > 3
            // returns before the next-stage button is wired.
            if (GameData.Instance.profileData.CurrStageProcess - 100 > GameData.Instance.dataUnion.totalArcadeNum) {
                return;
            }
            ProcessScrollRectHelper.instance.RefreshLock(GameData.Instance.dataUnion.currEnterStage);
        }
        // A replayed last stage has no next stage either.
        if (GameData.Instance.dataUnion.currEnterStage >= GameData.Instance.dataUnion.totalArcadeNum) {
            return;
        }
        controlButton.onClick.AddListener(() => {
            AudioManager.Instance.PlayTone(ToneType.ButtonClick);
            // The entered stage is advanced before popping and re-initialising the fight view.
            GameData.Instance.dataUnion.currEnterStage++;
            Singleton<ContextManager>.Instance.Pop();
            FightView.Instance.Init();
         }) ;
    }

    private void FailView() {
        AudioManager.Instance.PlayTone(ToneType.Fail);
        if (GameData.Instance.gameMode == GameMode.RushMode)
        {
            coinText.text = "Killed:" + GameData.Instance.dataUnion.currRushKillNum;
            // Shows the kill count of this run, but submits the profile's RushKillCount.
            PluginManager.Instance.SubmitScore(GameData.Instance.profileData.RushKillCount);
        }
        else {
            coinText.text = LTLocalization.GetText("161");
        }
        tittleText.text = LTLocalization.GetText("83");
        controlText.text = LTLocalization.GetText("152");
        rewardObject.SetActive(false);
        // Retry: pops this panel and re-initialises the fight view without changing the entered
        // stage.
        controlButton.onClick.AddListener(() => {
            AudioManager.Instance.PlayTone(ToneType.ButtonClick);
            Singleton<ContextManager>.Instance.Pop();
            FightView.Instance.Init();
        });
    }

    IEnumerator CoinCache()
    {
        // The profile is credited before any wait, so the reward is kept even if the animation
        // does not finish.
        GameData.Instance.profileData.Coin = preGold + rewardGold;
        yield return new WaitForSeconds(0.8f);
        ParticleStartPositon = transform.Find("background/CoinIcon").gameObject.transform.position;
        // Counts coinCache up to rewardGold over one second; the update callback copies each step
        // into the counter text.
        var t = DOTween.To(() => coinCache, x => { coinCache = x; }, rewardGold, 1.0f);
        t.OnUpdate(() => { coinText.text = coinCache + string.Empty; });
        // With a zero reward, neither the total animation nor the flying coins start.
        if (rewardGold != 0) {
            StartCoroutine(RefreshCoin());
            StartCoroutine(ParticleCoin());
        }
        
    }

    IEnumerator RefreshCoin() {
        yield return new WaitForSeconds(1.0f);
        // Starts one second after CoinCache's count-up begins and counts the total from preGold up
        // to the credited profile coin.
        var t = DOTween.To(() => preGold, x => { preGold = x; }, GameData.Instance.profileData.Coin, 1.0f);
        t.OnUpdate(() => { totalCoinText.text = preGold + string.Empty; });
        totalCoinText.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 1.0f);
        totalCoinText.transform.DOShakeScale(1.0f, new Vector3(1.2f, 1.2f, 1.2f), 10, 90, true);
        // The total is enlarged and shaken for 0.8 seconds, then scaled back to normal over 0.2
        // seconds.
        yield return new WaitForSeconds(0.8f);
        totalCoinText.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.2f);
        yield return new WaitForSeconds(0.5f);
        coinCache = rewardGold;
        rewardGold = rewardGold * 2;
        preGold = preGold + GameData.Instance.dataUnion.currCoinReward;
    }

    IEnumerator ParticleCoin()
    {
        // Spawns 10 pooled coins, 0.03 seconds apart.
        for (int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(0.03f);
            GameObject obj = ResourceManager.Instance.GetObjectFromPool("View/FightScene/ParticleCoin", true, 7, null, false);
            obj.transform.localScale = Vector3.one;
            obj.transform.SetParent(transform.Find("particle"));
            // Each coin starts at a random point within 3 units horizontally and 1.5 units
            // vertically of the reward icon, at z = 0.
            obj.transform.position = new Vector3(Random.Range(ParticleStartPositon.x - 3.0f, ParticleStartPositon.x + 3.0f),
                                                Random.Range(ParticleStartPositon.y - 1.5f, ParticleStartPositon.y + 1.5f),
                                                0);
            Vector3[] pathArr = new Vector3[] { obj.transform.position, ParticleEndPostion };
            // Coins fly to the total icon over one second, speeding up toward the end because of
            // the cubic ease-in.
            Tween tweener = obj.transform.DOPath(pathArr, 1.0f, PathType.CatmullRom, PathMode.TopDown2D,
            10, Color.red).SetEase(Ease.InCubic);
            tweener.OnComplete(delegate ()
            {
                // Each coin goes back to the pool when its path ends.
                DestroyObj(obj);
            });
        }
    }

    private void DestroyObj(GameObject obj) {
        ResourceManager.Instance.ReturnObjectToPool(obj);
    }

}
