/*
 * Drives one pooled row of the scarf list. Init fills the icon, name and health text from a
 * ScarfData and wires either an equip button for owned scarves or purchase and reward-ad buttons
 * for unowned ones. The row keeps its list index, so equip clicks and unlocks pass it to
 * ScarfDetail.instance.Choose. A successful in-app purchase or a finished ad both lead to
 * UnLockScarf, which marks the scarf owned and equips it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using ZendaRa;

public class ScarfItemManager : PoolObject {

    GameObject buyButtonObject;
    GameObject equipButtonObject;
    int currentScarfId;
    Button equipButton;
    Image icon;
    Text scarfNameText;
    Text defText;
    Text costText;

    ButtonIap buttonIap;
    ButtonAds buttonAds;

    ScarfData scarf;

    void OnEnable()
    {
        // The listener is subscribed only while the row is active, so disabled pooled rows do not
        // react to purchases.
        Singleton<XJEventManager>.Instance.AddListener(XJEventType.IAP_EVENT, Success);
    }

    void OnDisable()
    {
        Singleton<XJEventManager>.Instance.RemoveListener(XJEventType.IAP_EVENT, Success);
    }

    /// <summary>
    /// ID is the row's index in the scarf list, not the scarf's data id.
    /// </summary>
    public void Init(ScarfData scarf,int ID)
    {
        this.scarf = scarf;
        currentScarfId = ID;
        equipButton = transform.Find("Equip").GetComponent<Button>();
        buyButtonObject = transform.Find("Buy").gameObject;
        equipButtonObject = transform.Find("Equip").gameObject;
        icon = transform.Find("Icon/Image").GetComponent<Image>();
        scarfNameText = transform.Find("ScarfName").GetComponent<Text>();
        defText = transform.Find("Def").GetComponent<Text>();
        costText = transform.Find("Cost").GetComponent<Text>();
        buttonIap = transform.Find("Buy/ButtonIap").GetComponent<ButtonIap>();
        buttonAds = transform.Find("Buy/ButtonAds").GetComponent<ButtonAds>();

        icon.sprite = Resources.Load<Sprite>("Texture/Weapons/icon_scarf/" + scarf.pic);
        scarfNameText.text = LTLocalization.GetText(scarf.localName.ToString());
        defText.text = string.Empty + scarf.health;
        if(scarf.Own)//拥有
        {
            buyButtonObject.SetActive(false);
            equipButtonObject.SetActive(true);
            // The listeners are cleared first so that calling Init again does not stack click
            // handlers.
            equipButtonObject.GetComponent<Button>().onClick.RemoveAllListeners();
            equipButtonObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                ZendaRa.AudioManager.Instance.PlayTone(ToneType.ButtonClick);
                ScarfDetail.instance.Choose(currentScarfId);
            });
            if (scarf.id == GameData.Instance.profileData.CurrScarfId)
            {
                Equiped();
            }
            else
            {
                UnEquip();
            }
        }else//未拥有
        {
            // The product is looked up by the scarf's upgradeMoneyCostId; the dictionary indexer
            // throws if that key is absent.
            buttonIap.Init(ZendaRaData.Instance.iapProductDataDictionary[scarf.upgradeMoneyCostId], IapProductType.Scarf);//设置内购按钮
            buttonAds.Init(scarf, ZendaRaObjectType.Scarf, UnLockScarf);                                                  //设置广告按钮
        }
    }
    /// <summary>
    /// 解锁绑定
    /// </summary>
    public void UnLockScarf()
    {
        scarf.Own = true;
        buyButtonObject.SetActive(false);
        equipButtonObject.SetActive(true);
        equipButtonObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            ZendaRa.AudioManager.Instance.PlayTone(ToneType.ButtonClick);
            ScarfDetail.instance.Choose(currentScarfId);
        });
        // The newly unlocked scarf is equipped right away through the list's Choose.
        ScarfDetail.instance.Choose(currentScarfId);
    }

    public void Equiped()
    {
        // This also writes the profile's current scarf id, so Init's ownership check marks this
        // row as equipped next time.
        GameData.Instance.profileData.CurrScarfId = scarf.id;
        equipButtonObject.transform.Find("Text").GetComponent<Text>().text = LTLocalization.GetText("155");
    }

    public void UnEquip()
    {
        equipButtonObject.transform.Find("Text").GetComponent<Text>().text = LTLocalization.GetText("154");
    }

    private void Success(object sender, System.EventArgs args)
    {
        IapEventArgs iapEventArgs = (IapEventArgs)args;
        if (iapEventArgs.Success)
        {
            Dictionary<string, IapProduct> productDictionary = ZendaRaData.Instance.iapProductDataDictionary;
            // Every active row receives each purchase event, so only the row whose product id
            // matches unlocks.
            if (iapEventArgs.iapProductId == productDictionary[scarf.upgradeMoneyCostId].id)
            {
                UnLockScarf();
            }
        }
    }
}
