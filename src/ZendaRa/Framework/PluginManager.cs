/*
 * Forwards purchases, rewarded and interstitial ads, and leaderboard calls to the service stubs.
 * The result of a purchase is broadcast as an IAP_EVENT carrying IapEventArgs, so listeners learn
 * it through XJEventManager rather than from a return value.
 */
using System;
using UnityEngine;
using Stubs.Services;

namespace ZendaRa
{
    /// <summary>
    /// The game's bridge to the store, ad and leaderboard services.
    /// </summary>
    public class PluginManager : MonoBehaviour
    {
        public static PluginManager Instance;

        private bool dontShowAds;

        void Awake()
        {
            Instance = this;
        }

        public void BuyProduct(string productId)
        {
            bool paid = Store.Purchase(productId);
            Singleton<XJEventManager>.Instance.PostNotification(XJEventType.IAP_EVENT, this, new IapEventArgs(paid, productId));
        }

        public void ShowRewardAds(Action onRewarded, RewardVideoChanel chanel)
        {
            // The reward callback runs only when the ad reports success and a callback was given.
            if (Ads.ShowRewarded(chanel.ToString()) && onRewarded != null)
            {
                onRewarded();
            }
        }

        public void RequestInterstitial(AdsPosition position)
        {
            // Interstitials are skipped for VIP profiles or after SetDontShowAds; the flag is a
            // plain field and lasts only as long as this component.
            bool isVip = GameData.Instance != null && GameData.Instance.profileData.IsVip;
            if (!dontShowAds && !isVip)
            {
                Ads.RequestInterstitial(position.ToString());
            }
        }

        public void SetDontShowAds()
        {
            dontShowAds = true;
        }

        public void ShowLeaderBoard()
        {
            Leaderboard.Show();
        }

        public void SubmitScore(int score)
        {
            Leaderboard.Submit(score);
        }
    }
}
