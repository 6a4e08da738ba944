/*
 * Sets up a button that buys an upgrade with coins. Init always clears the listeners, then for the
 * Coin cash type adds one whose cost field and data cast are chosen by coinCostType. If the
 * balance covers the cost, the cost is deducted and successEvent runs; otherwise the coin shop
 * context is pushed and nothing is deducted. For any other cash type, the button is left with no
 * listener.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ZendaRa.StrategyGameKit;

namespace ZendaRa
{
    public class ButtonCoin : MonoBehaviour
    {
        public Text coinText;

        private Button buyCoinButton;
        private ZendaRaObject zendaRaObject;

        /// <summary>
        /// The coinCostType passed to Init decides which cost field is read. zendaRaObject must be
        /// of the matching data type, or the cast throws on click.
        /// </summary>
        private CoinCostType coinCostType;


        public void Init(ZendaRaObject zendaRaObject, GameCashType type, Action successEvent, CoinCostType coinCostType)
        {
            // The listener captures the coinCostType and zendaRaObject parameters, so each
            // listener keeps the values from its own Init call.
            this.coinCostType = coinCostType;

            this.zendaRaObject = zendaRaObject;

            Button button = GetComponent<Button>();
            if (button == null)
            {
                Debug.LogError("CoinButton 为空");
                return;
            }

            if (coinText != null)
            {
                if (type == GameCashType.Coin)
                {
                }
                if (type == GameCashType.VideoCoin)
                {
                }


            }

            // Clearing happens before the type check, which is why non-Coin types end with no
            // listener.
            button.onClick.RemoveAllListeners();

            if (type == GameCashType.Coin)
            {
                button.onClick.AddListener(delegate
                {
                    AudioManager.Instance.PlayTone(ToneType.ButtonClick);

                    switch (coinCostType)
                    {
                        case CoinCostType.Weapon:
                            WeaponData w = (WeaponData)zendaRaObject;
                            // An equal balance counts as enough. Coin 500 with cost 300 leaves 200
                            // and runs the callback, while coin 200 opens the shop instead.
                            if (GameData.Instance.profileData.Coin >= w.upgradeCoinCost)
                            {
                                GameData.Instance.profileData.Coin -= w.upgradeCoinCost;

                                // Unlike ButtonAds, the coins are deducted even when successEvent
                                // is null.
                                if (successEvent != null)
                                {
                                    successEvent();
                                }
                            }
                            else
                            {
                                Singleton<ContextManager>.Instance.Push(new BuyCoinContext());
                            }
                            break;
                        case CoinCostType.Tower:
                            // Towers use TowerData.upgradeCoinCost, and the cast throws for any
                            // other data type.
                            TowerData t = (TowerData)zendaRaObject;
                            if (GameData.Instance.profileData.Coin >= t.upgradeCoinCost)
                            {
                                GameData.Instance.profileData.Coin -= t.upgradeCoinCost;

                                if (successEvent != null)
                                {
                                    successEvent();
                                }
                            }
                            else
                            {
                                Singleton<ContextManager>.Instance.Push(new BuyCoinContext());
                            }
                            break;
                        case CoinCostType.Hel:
                            // Helmets use HelmetData.upgradeCoinCost.
                            HelmetData h = (HelmetData)zendaRaObject;
                            if (GameData.Instance.profileData.Coin >= h.upgradeCoinCost)
                            {
                                GameData.Instance.profileData.Coin -= h.upgradeCoinCost;

                                if (successEvent != null)
                                {
                                    successEvent();
                                }
                            }
                            else
                            {
                                Singleton<ContextManager>.Instance.Push(new BuyCoinContext());
                            }
                            break;
                        case CoinCostType.Arrow:
                            // Arrows read AttackData.coinCost, not an upgrade cost.
                            AttackData a = (AttackData)zendaRaObject;
                            if (GameData.Instance.profileData.Coin >= a.coinCost)
                            {
                                GameData.Instance.profileData.Coin -= a.coinCost;

                                if (successEvent != null)
                                {
                                    successEvent();
                                }
                            }
                            else
                            {
                                Singleton<ContextManager>.Instance.Push(new BuyCoinContext());
                            }
                            break;
                        // An unmatched cost type only plays the click sound.
                        default:
                            break;
                    }


                });
            }

        }
    }
}
