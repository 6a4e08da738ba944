/*
 * Sets up a button that pays for a scarf upgrade or a skill with video tokens from the profile.
 * Init shows the cost, and when the balance is short it disables the button and returns. Otherwise
 * it replaces the listeners with one that rechecks the balance, deducts the cost, runs
 * successEvent and refreshes SkillView's coin display. Any other type leaves the button as it was.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ZendaRa;
using ZendaRa.StrategyGameKit;

namespace ZendaRa
{
    public class ButtonAds : MonoBehaviour
    {
        public Text adsText;
        private ZendaRaObject zendaRaObject;

        private void OnEnable()
        {

        }

        private void OnDisable()
        {

        }

        public void Init(ZendaRaObject zendaRaObject, ZendaRaObjectType type, Action successEvent)
        {
            this.zendaRaObject = zendaRaObject;

            Button button = GetComponent<Button>();
            if (button == null)
            {
                Debug.LogError("CoinButton 为空");
                return;
            }

            if (adsText != null)
            {
                int coin = GameData.Instance.profileData.VideoNum;
            }

            switch (type)
            {
                case ZendaRaObjectType.Scarf:
                    // zendaRaObject must be a ScarfData, or this cast throws.
                    ScarfData sd = (ScarfData)zendaRaObject;
                    adsText.text = "" + sd.upgradeVideoCost;
                    // When the balance is short at setup, the button is disabled and given no
                    // listener. It stays disabled until Init runs again with enough tokens.
                    if (GameData.Instance.profileData.VideoNum < sd.upgradeVideoCost)
                    {
                        button.interactable = false;
                        return;
                    }
                    button.interactable = true;
                    // Clearing first keeps repeated Init calls from stacking listeners. The
                    // short-balance path returns before this point, so earlier listeners stay on
                    // the disabled button.
                    button.onClick.RemoveAllListeners();
                    button.onClick.AddListener(delegate
                    {
                        AudioManager.Instance.PlayTone(ToneType.ButtonClick);
                        // The balance is checked again at click time, since it may have dropped
                        // after setup.
                        if (GameData.Instance.profileData.VideoNum < sd.upgradeVideoCost)
                        {
                            return;
                        }
                        // When successEvent is null, nothing is deducted. For example, a balance
                        // of 5 with a cost of 3 leaves 2 only when a callback exists.
                        if (successEvent != null)
                        {
                            GameData.Instance.profileData.VideoNum -= sd.upgradeVideoCost;

                            successEvent();
                            // SkillView.instance must be set when the click happens.
                            SkillView.instance.ShowCoin();
                        }
                    });
                    break;
                case ZendaRaObjectType.Skill:
                    // zendaRaObject must be an AttackData here, and this branch uses videoCost
                    // rather than an upgrade cost.
                    AttackData ad = (AttackData)zendaRaObject;
                    adsText.text = "" + ad.videoCost;
                    if (GameData.Instance.profileData.VideoNum < ad.videoCost)
                    {
                        button.interactable = false;
                        return;
                    }
                    button.interactable = true;
                    button.onClick.RemoveAllListeners();
                    button.onClick.AddListener(delegate
                    {
                        AudioManager.Instance.PlayTone(ToneType.ButtonClick);
                        if (GameData.Instance.profileData.VideoNum < ad.videoCost)
                        {
                            return;
                        }
                        if (successEvent != null)
                        {
                            GameData.Instance.profileData.VideoNum -= ad.videoCost;

                            successEvent();
                            SkillView.instance.ShowCoin();
                        }
                    });
                    break;
                // Other types change neither the listeners nor interactable.
                default:
                    break;
            }
        }


    }
}
