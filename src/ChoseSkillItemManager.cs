/*
 * Renders one pooled row for a skill that is unlocked by an ad or an in-app purchase. Init splits
 * the skill's name field into a title key and a description key. An unlocked skill gets an Equip
 * button that hands the row to the caller's callback. A locked skill shows the ad and IAP buttons
 * instead: the ad button calls UnLockSkill, and the IAP button is bound to the product keyed by
 * moneyCost. While the row is enabled, a successful IAP event for that product also calls
 * UnLockSkill.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZendaRa;
using ZendaRa.StrategyGameKit;
using System;

public class ChoseSkillItemManager : PoolObject {
    public static ChoseSkillItemManager instance;

    private GameObject buyButtonObject;
    private GameObject equipButtonObject;

    private Image icon;
    private Text skillNameText;
    private Text describeText;
    private Text equipText;

    private ButtonAds buttonAds;
    private ButtonIap buttonIap;

    [HideInInspector]
    public string id;
    private AttackData attackdata;
    private Action<ChoseSkillItemManager> callback;

    private void OnEnable()
    {
        Singleton<XJEventManager>.Instance.AddListener(XJEventType.IAP_EVENT, Success);
    }

    private void OnDisable()
    {
        Singleton<XJEventManager>.Instance.RemoveListener(XJEventType.IAP_EVENT, Success);
    }

    public void Init(AttackData attackData, Action<ChoseSkillItemManager> callback)
    {
        attackdata = attackData;
        this.callback = callback;
        id = attackData.id;
        buyButtonObject = transform.Find("Buy").gameObject;
        equipButtonObject = transform.Find("Equip").gameObject;

        icon = transform.Find("Icon/Image").GetComponent<Image>();
        skillNameText = transform.Find("SkillName").GetComponent<Text>();
        describeText = transform.Find("Describe").GetComponent<Text>();
        equipText = transform.Find("Equip/Text").GetComponent<Text>();
        buttonAds = transform.Find("Buy/ButtonAds").GetComponent<ButtonAds>();
        buttonIap = transform.Find("Buy/ButtonIap").GetComponent<ButtonIap>();

        icon.sprite = Resources.Load<Sprite>("Texture/Weapons/icon_skill/" + attackData.icon);
        // For a name of "a|b", "a" is the title key and "b" is the description key. A name without
        // '|' makes the [1] lookup throw IndexOutOfRangeException.
        skillNameText.text = LTLocalization.GetText(attackData.name.Split('|')[0]);
        equipText.text = LTLocalization.GetText("154");
        describeText.text = LTLocalization.GetText(attackData.name.Split('|')[1]);

        if (GameData.Instance.profileData.UnLockSkillIdList.Contains(attackData.id))
        {
            buyButtonObject.SetActive(false);
            equipButtonObject.SetActive(true);

            // Clearing the listeners first stops a reused pooled row from invoking the callback
            // once per earlier Init.
            equipButtonObject.GetComponent<Button>().onClick.RemoveAllListeners();
            equipButtonObject.GetComponent<Button>().onClick.AddListener(OnSelectedButtonClick);
        }
        else
        {
            equipButtonObject.SetActive(false);
            buyButtonObject.SetActive(true);

            buttonAds.Init(attackData, ZendaRaObjectType.Skill, UnLockSkill);
            // moneyCost is used as the key into iapProductDataDictionary, and a missing key throws
            // KeyNotFoundException.
            buttonIap.Init(ZendaRaData.Instance.iapProductDataDictionary[attackData.moneyCost], IapProductType.Skill);
        }
    }

    public void UnLockSkill()
    {
        List<string> skillIdList = GameData.Instance.profileData.UnLockSkillIdList;
        // List.Add does no duplicate check, so each call appends the id again.
        skillIdList.Add(attackdata.id);
        // Writing the list back passes it through the UnLockSkillIdList setter.
        GameData.Instance.profileData.UnLockSkillIdList = skillIdList;

        buyButtonObject.SetActive(false);
        equipButtonObject.SetActive(true);

        equipButtonObject.GetComponent<Button>().onClick.AddListener(OnSelectedButtonClick);
    }

    public void OnSelectedButtonClick()
    {
        AudioManager.Instance.PlayTone(ToneType.ButtonClick);
        callback.Invoke(this);
    }

    /// <summary>
    /// Every enabled row receives every IAP event. Only rows whose moneyCost maps to the purchased
    /// product id unlock, so rows that share a product all unlock together.
    /// </summary>
    private void Success(object sender, EventArgs args)
    {
        IapEventArgs _args = (IapEventArgs)args;

        if (_args.Success)
        {
            var iapProductDataDictionary = ZendaRaData.Instance.iapProductDataDictionary;
            if (_args.iapProductId == iapProductDataDictionary[attackdata.moneyCost].id)
            {
                UnLockSkill();
            }
        }
    }
}
