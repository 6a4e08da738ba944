/*
 * Shop panel that shows the equipped bow beside the next one in weaponDataList and sells the
 * upgrade. ShowWeaponInfo finds the equipped weapon's index and fills the current side, resizing
 * icons to their sprites' native size. It then either fills the next side and sets up the
 * ButtonCoin with that weapon or, at the last index, shows dashes and disables the button. The
 * weapon field links the two methods: after a redraw it holds the next weapon, which UnLockWeapon
 * marks as owned and equips before redrawing and refreshing ShopView.
 */
using UnityEngine;
using UnityEngine.UI;
using ZendaRa.StrategyGameKit;
using ZendaRa;
using System.Collections.Generic;

public class WeaponDetail : MonoBehaviour
{

    private Image currentWeaponImage;
    private Image nextWeaponImage;
    private GameObject tipPoint;
    private Text currentNameText;
    private Text currentAttackText;

    private Text nextNameText;
    private Text nextAttackText;
    private Text nextCostText;
    private Text updateText;
    private ButtonCoin updateButton;
    List<WeaponData> weaponlist;
    /// <summary>
    /// Starts as the equipped weapon; after ShowWeaponInfo it holds the next weapon, unless the
    /// equipped one is last.
    /// </summary>
    WeaponData weapon;

    void Start()
    {
        Init();
    }



    void Init()
    {
        currentWeaponImage = transform.Find("CurrentWeaponIcon").GetComponent<Image>();
        nextWeaponImage = transform.Find("NextWeaponIcon").GetComponent<Image>();
        tipPoint = transform.Find("UpgradeButton/Image").gameObject;
        currentNameText = transform.Find("CurrentWeaponName").GetComponent<Text>();
        currentAttackText = transform.Find("CurrentWeaponAttackValue").GetComponent<Text>();

        nextNameText = transform.Find("NextWeaponInfobg/NextWeaponName").GetComponent<Text>();
        nextAttackText = transform.Find("NextWeaponInfobg/NextWeaponAttackValue").GetComponent<Text>();
        nextCostText = transform.Find("NextWeaponInfobg/NextWeaponCost").GetComponent<Text>();
        updateButton = transform.Find("UpgradeButton").GetComponent<ButtonCoin>();
        weaponlist = GameData.Instance.weaponDataList;
       
        // Throws if the saved weapon id is not a key of weaponDataDictionary.
        weapon = GameData.Instance.weaponDataDictionary[GameData.Instance.profileData.CurrWeaponId];

        ShowWeaponInfo();
    }
    void ShowWeaponInfo()
    {
       string CurrentWeaponId = GameData.Instance.profileData.CurrWeaponId;

        // Trace with list A, B, C and A equipped: the panel shows A, offers B and sets weapon = B.
        // Unlocking owns and equips B, so it shows B, offers C and sets weapon = C. Unlocking C
        // then leaves the last entry equipped, with dashes and a disabled button.
        for (int i = 0; i < weaponlist.Count; i++)
        {
            if (weaponlist[i].weaponId == CurrentWeaponId)
            {
                    currentWeaponImage.sprite = Resources.Load<Sprite>("Texture/Weapons/icon_bow/" + weapon.weaponPic);
                    currentWeaponImage.SetNativeSize();
                    currentNameText.text = LTLocalization.GetText( weapon.localName);
                    // Shows the damage range; e.g. min 10 and max 15 show as 10-15.
                    currentAttackText.text = weapon.minAttackValue + "-" + weapon.maxAttackValue;
                
                if (i == weaponlist.Count - 1)
                {
                    nextWeaponImage.sprite = Resources.Load<Sprite>("Texture/Weapons/icon_bow/" + "bow9");
                    nextNameText.text = "-";
                    nextAttackText.text = "-";
                    nextCostText.text = "-";
                    updateButton.gameObject.GetComponent<Button>().interactable = false;
                    return;
                }

                nextWeaponImage.sprite = Resources.Load<Sprite>("Texture/Weapons/icon_bow/" + weaponlist[i+1].weaponPic);
                nextWeaponImage.SetNativeSize();
                nextNameText.text = LTLocalization.GetText( weaponlist[i+1].localName);
                nextAttackText.text = weaponlist[i+1].minAttackValue + "-" + weaponlist[i+1].maxAttackValue;
                nextCostText.text = "" + weaponlist[i+1].upgradeCoinCost;
               
                // The button gets the next weapon and UnLockWeapon as the method to call back.
                updateButton.Init(weaponlist[i+1], GameCashType.Coin, UnLockWeapon,CoinCostType.Weapon);


                weapon = weaponlist[i+1];


            }
        }
    }
    /// <summary>
    /// Marks the staged weapon as owned, equips it and redraws. It needs ShopView.instance to be
    /// set so the shop can refresh its tip marker and coins.
    /// </summary>
    void UnLockWeapon()
    {
        weapon.Own = true;
        GameData.Instance.profileData.CurrWeaponId = weapon.weaponId;
        ShowWeaponInfo();
        ShopView.instance.ShowTipPoint();
        ShopView.instance.ShowCoin();
    }
}
