/*
 * BuyCoinContext opens the BuyCoinView UI type on the context stack. BuyCoinView shows three coin
 * packs along with the player's coin and video balances. InitOnce binds each pack button to a
 * store product and the back button to popping the context. While enabled, the view hears
 * IAP_EVENT: a successful purchase adds the matching pack's coins to the profile, sends coin
 * particles to the coin icon and counts the coin label up. Leaving the view destroys it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZendaRa;
using ZendaRa.XJCommon;
using UnityEngine.UI;
using DG.Tweening;
using ZendaRa.StrategyGameKit;

public class BuyCoinContext : BaseContext
{

    /// <summary>
    /// The UI type is looked up by name.
    /// </summary>
    public BuyCoinContext() : base(Singleton<UIManager>.Instance.GetUIType("BuyCoinView"))
    {
    }

}

public class BuyCoinView:BaseView
{
    private Button backButton;
    private ButtonIap buyCoinButtonIap1;
    private ButtonIap buyCoinButtonIap2;
    private ButtonIap buyCoinButtonIap3;
    private List<CoinData> coinDataList;
    private Vector3 ParticleStartPositon;
    private Vector3 ParticleEndPositon;
    private Text adsText;
    private Text coinText;

    private Text coinCountText1;
    private Text coinCountText2;
    private Text coinCountText3;

    private int CurrentGoldCount;
    private void OnEnable()
    {
        Singleton<XJEventManager>.Instance.AddListener(XJEventType.IAP_EVENT, Success);
    }

    private void OnDisable()
    {
        Singleton<XJEventManager>.Instance.RemoveListener(XJEventType.IAP_EVENT, Success);

    }

    public override void InitOnce()
    {
        base.InitOnce();

        // The world position of the coin icon is captured once as the end point for particles.
        ParticleEndPositon = transform.Find("Coin/coinIcon").position;

        coinDataList = GameData.Instance.coinDataList;
        backButton = transform.Find("back").GetComponent<Button>();
        adsText = transform.Find("Ads/AdsIconbg/Text").GetComponent<Text>();
        coinText = transform.Find("Coin/coinIconbg/Text").GetComponent<Text>();

        coinCountText1 = transform.Find("BuyCoin1/Text").GetComponent<Text>();
        coinCountText2 = transform.Find("BuyCoin2/Text").GetComponent<Text>();
        coinCountText3 = transform.Find("BuyCoin3/Text").GetComponent<Text>();

        // coinDataList needs at least three entries, and entry i feeds pack i.
        coinCountText1.text = "" + coinDataList[0].coinNum;
        coinCountText2.text = "" + coinDataList[1].coinNum;
        coinCountText3.text= "" + coinDataList[2].coinNum;

        buyCoinButtonIap1 = transform.Find("BuyCoin1/BuyCoinButton").GetComponent<ButtonIap>();
        buyCoinButtonIap2 = transform.Find("BuyCoin2/BuyCoinButton").GetComponent<ButtonIap>();
        buyCoinButtonIap3 = transform.Find("BuyCoin3/BuyCoinButton").GetComponent<ButtonIap>();

        // These fixed keys must exist in the dictionary, or indexing throws. Success credits a
        // pack by its coinDataList iapProductId, so those ids must name the same products for the
        // right pack to be paid.
        buyCoinButtonIap1.Init(ZendaRaData.Instance.iapProductDataDictionary["10003"], IapProductType.Coin);
        buyCoinButtonIap2.Init(ZendaRaData.Instance.iapProductDataDictionary["10007"], IapProductType.Coin);
        buyCoinButtonIap3.Init(ZendaRaData.Instance.iapProductDataDictionary["10009"], IapProductType.Coin);

        adsText.text = "" + GameData.Instance.profileData.VideoNum;
        coinText.text = ""+GameData.Instance.profileData.Coin;

        // This is the starting value the coin label counts up from.
        CurrentGoldCount = GameData.Instance.profileData.Coin;
        backButton.onClick.AddListener(Back);

    }

    public override void OnEnter(BaseContext context)
    {
        base.OnEnter(context);


      

    }

  


    public override void OnExit(BaseContext context)
    {
        base.OnExit(context);
        // Destroying the view on exit means it does not outlive its context.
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

    #region ButtonExecuteFunction

    private void Back()
    {
        Debug.Log("111");
        AudioManager.Instance.PlayTone(ToneType.ButtonClick);
        Singleton<ContextManager>.Instance.Pop();
    }


    #endregion ButtonExecuteFunction
    private void Success(System.Object sender, EventArgs args)
    {
        // The cast assumes every IAP_EVENT carries IapEventArgs, and it throws otherwise.
        IapEventArgs iargs = (IapEventArgs)args;
        if (iargs.Success)
        {
            Dictionary<string, IapProduct> dictionary = ZendaRaData.Instance.iapProductDataDictionary;
            // The first pack whose product id matches is credited. When none match, nothing
            // changes. Coins are added before the animation starts.
            if (iargs.iapProductId == dictionary[coinDataList[0].iapProductId].id)
            {
                GameData.Instance.profileData.Coin+= coinDataList[0].coinNum;
                ParticleStartPositon = transform.Find("BuyCoin1/Image").gameObject.transform.position;
                StartCoroutine(ParticleCoin());
            }
            else if (iargs.iapProductId == dictionary[coinDataList[1].iapProductId].id)
            {
                GameData.Instance.profileData.Coin += coinDataList[1].coinNum;
                ParticleStartPositon = transform.Find("BuyCoin2/Image").gameObject.transform.position;
                StartCoroutine(ParticleCoin());
            }
            else if(iargs.iapProductId == dictionary[coinDataList[2].iapProductId].id) {
                GameData.Instance.profileData.Coin += coinDataList[2].coinNum;
                ParticleStartPositon = transform.Find("BuyCoin3/Image").gameObject.transform.position;
                StartCoroutine(ParticleCoin());
            }
        }
    }

    private IEnumerator ParticleCoin()
    {
        // Twenty coins spawn one every 0.06 s, each at a random offset from the start point (x ±1,
        // y -0.5 to +1). Each flies to the coin icon in 1 s with an InCubic ease and returns to
        // the pool on completion.
        for (var i = 0; i < 20; i++)
        {
            yield return new WaitForSeconds(0.06f);
            var obj = ResourceManager.Instance.GetObjectFromPool("View/FightScene/ParticleCoin", true, 7);
            obj.transform.SetParent(transform.Find("particle"));
            obj.transform.position = new Vector3(UnityEngine.Random.Range(ParticleStartPositon.x - 1f, ParticleStartPositon.x + 1f), UnityEngine.Random.Range(ParticleStartPositon.y - 0.5f, ParticleStartPositon.y + 1f), 0);
            var tweener = obj.transform.DOPath(new[] { obj.transform.position, ParticleEndPositon }, 1, PathType.CatmullRom, PathMode.Full3D, 10, Color.red).SetEase(Ease.InCubic).SetLink(gameObject);
            tweener.OnComplete(() =>
            {
                DestroyObj(obj);
            });
        }

        // After all coins spawn, the label counts from CurrentGoldCount up to the profile total
        // over 1 s, for example from 100 to 600. SetLink kills the tween if the view is destroyed.
        var t = DOTween.To(() =>
        {
            return CurrentGoldCount;
        }, (x) =>
        {
            CurrentGoldCount = x;
        }, GameData.Instance.profileData.Coin, 1).SetLink(gameObject);
        t.OnUpdate(() =>
        {
            coinText.text = (CurrentGoldCount)+"";
        });

        t.OnComplete(() =>
        {

            // The counter snaps to the exact total, ready for the next purchase.
            CurrentGoldCount = GameData.Instance.profileData.Coin;
        });
    }

    private void DestroyObj(GameObject obj)
    {
        ResourceManager.Instance.ReturnObjectToPool(obj);
    }





}
