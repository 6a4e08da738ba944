/*
 * Renders one pooled row for an arrow skill that is bought with coins. Init caches the children
 * and shows the icon, the per-purchase amount, the name, the owned count for the row's skill type
 * and the coin cost. It then passes Success to ButtonCoin as its callback and wires the equip
 * button to the caller's callback. Success adds numPerBuy to the matching profile counter and
 * refreshes this row's count along with the SkillView coin display.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZendaRa;
using ZendaRa.StrategyGameKit;

public class ChoseArrowItemManager : PoolObject
{
    public static ChoseArrowItemManager instance;

    private GameObject buyButtonObject;
    private GameObject equipButtonObject;

    private Image icon;
    private Text perNum;
    private Text skillNameText;
    private Text ownedCountText;
    private Text costText;
    private Text buyText;

    private ButtonCoin buttonCoin;

    [HideInInspector]
    public string id;
    private AttackData attackdata;
    /// <summary>
    /// This is supplied by Init and receives this row when Equip is clicked. A click before Init
    /// would invoke null.
    /// </summary>
    private Action<ChoseArrowItemManager> callback;

    public void Init(AttackData attackData, Action<ChoseArrowItemManager> callback)
    {
        attackdata = attackData;
        this.callback = callback;
        id = attackData.id;
        buyButtonObject = transform.Find("Buy").gameObject;
        equipButtonObject = transform.Find("Buy/ButtonEquip").gameObject;

        icon = transform.Find("Icon/Image").GetComponent<Image>();
        perNum = transform.Find("Icon/Text").GetComponent<Text>();
        skillNameText = transform.Find("ArrowName").GetComponent<Text>();
        ownedCountText = transform.Find("Counts").GetComponent<Text>();
        costText = transform.Find("Cost").GetComponent<Text>();

        buttonCoin = transform.Find("Buy/ButtonCoin").GetComponent<ButtonCoin>();
        buyText = transform.Find("Buy/ButtonCoin/Text").GetComponent<Text>();

        icon.sprite = Resources.Load<Sprite>("Texture/Weapons/icon_skill/" + attackData.icon);
        buyText.text = LTLocalization.GetText("153");
        // A numPerBuy of 5 shows as "x5".
        perNum.text = "x" + attackData.numPerBuy;
        skillNameText.text = LTLocalization.GetText(attackData.name);
        
        // A skill type that matches none of the cases leaves ownedCountText showing whatever text
        // it already had.
        switch (attackData.skillAttackType)
        {
            case SkillAttackType.FireArrowAttack:
                ownedCountText.text = string.Empty + GameData.Instance.profileData.FireSkillNum;
                break;
            case SkillAttackType.IceArrowAttack:
                ownedCountText.text = string.Empty + GameData.Instance.profileData.IceSkillNum;
                break;
            case SkillAttackType.StormAttack:
                ownedCountText.text = string.Empty + GameData.Instance.profileData.StormSkillNum;
                break;
        }
        // Concatenating with string.Empty turns the int into its decimal text.
        costText.text = string.Empty + attackData.coinCost;

        // Success is the callback handed to ButtonCoin.
        buttonCoin.Init(attackData, GameCashType.Coin, Success, CoinCostType.Arrow);

        // Calling Init again on a pooled row replaces the equip listener.
        equipButtonObject.GetComponent<Button>().onClick.RemoveAllListeners();
        equipButtonObject.GetComponent<Button>().onClick.AddListener(OnSelectedButtonClick);
    }

    public void OnSelectedButtonClick()
    {
        AudioManager.Instance.PlayTone(ToneType.ButtonClick);
        callback.Invoke(this);
    }

    /// <summary>
    /// With FireSkillNum at 10 and numPerBuy at 5, the counter becomes 15 and the row shows "15".
    /// Any other skill type changes no counter, but ShowCoin is still called.
    /// </summary>
    public void Success()
    {
        switch (attackdata.skillAttackType)
        {
            case SkillAttackType.FireArrowAttack:
                GameData.Instance.profileData.FireSkillNum += attackdata.numPerBuy;
                ownedCountText.text = string.Empty + GameData.Instance.profileData.FireSkillNum;
                break;
            case SkillAttackType.IceArrowAttack:
                GameData.Instance.profileData.IceSkillNum += attackdata.numPerBuy;
                ownedCountText.text = string.Empty + GameData.Instance.profileData.IceSkillNum;
                break;
            case SkillAttackType.StormAttack:
                GameData.Instance.profileData.StormSkillNum += attackdata.numPerBuy;
                ownedCountText.text = string.Empty + GameData.Instance.profileData.StormSkillNum;
                break;
        }
        SkillView.instance.ShowCoin();
    }

}
