/*
 * Shop panel that shows the equipped tower beside the next one in towerDataList and sells the
 * upgrade. ShowTowerInfo finds the equipped tower's index and fills the current side. It then
 * either fills the next side and sets up the ButtonCoin with that tower or, at the last index,
 * shows dashes and disables the button. The tower field links the two methods: after a redraw it
 * holds the next tower, which UnlockTower equips before redrawing and asking ShopView to refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using ZendaRa.StrategyGameKit;
using ZendaRa;
using System.Collections.Generic;

public class TowerDetail : MonoBehaviour
{

    private Image currentTowerImage;
    private Image nextTowerImage;
    private GameObject tipPoint;
    private Text currentTowerNameText;
    private Text currentTowerDefValueText;
    private Text nextTowerNameText;
    private Text nextTowerDefValueText;
    private Text nextTowerCostText;
    private ButtonCoin updateButton;
    List<TowerData> towerlist;
    /// <summary>
    /// Starts as the equipped tower; after ShowTowerInfo it holds the next tower, unless the
    /// equipped one is last.
    /// </summary>
    TowerData tower;

    void Start()
    {
        Init();
    }

    void Init()
    {
        currentTowerImage = transform.Find("CurrentTowerIcon").GetComponent<Image>();
        nextTowerImage = transform.Find("NextTowerIcon").GetComponent<Image>();
        tipPoint = transform.Find("UpgradeButton/Image").gameObject;
        currentTowerNameText = transform.Find("CurrentTowerName").GetComponent<Text>();
        currentTowerDefValueText = transform.Find("CurrentTowerDefValue").GetComponent<Text>();
        nextTowerNameText = transform.Find("NextTowerInfobg/NextTowerName").GetComponent<Text>();
        nextTowerDefValueText = transform.Find("NextTowerInfobg/NextTowerDefValue").GetComponent<Text>();
        nextTowerCostText = transform.Find("NextTowerInfobg/NextTowerCost").GetComponent<Text>();
        updateButton = transform.Find("UpgradeButton").GetComponent<ButtonCoin>();
        towerlist = GameData.Instance.towerDataList;
       
        // Throws if the saved tower id is not a key of towerDataDictionary.
        tower = GameData.Instance.towerDataDictionary[GameData.Instance.profileData.CurrTowerId];

        ShowTowerInfo();
    }
    void ShowTowerInfo()
    {
        string CurrentTowerId = GameData.Instance.profileData.CurrTowerId;

        // Trace with list A, B, C and A equipped: the panel shows A, offers B and sets tower = B.
        // Unlocking makes B current, so it shows B, offers C and sets tower = C. Unlocking again
        // makes C current; C is last, so the next side shows dashes and the button is disabled.
        for (int i = 0; i < towerlist.Count; i++)
        {
            if (towerlist[i].id == CurrentTowerId)
            {
               
                    // The current side is drawn from the tower field rather than towerlist[i];
                    // both carry the equipped id whenever this runs from Init or UnlockTower.
                    currentTowerImage.sprite = Resources.Load<Sprite>("Texture/Weapons/icon_tower/" + tower.pic);
                    currentTowerNameText.text = LTLocalization.GetText("" + tower.localName);
                    currentTowerDefValueText.text = "" + tower.health;
                
                if (i == towerlist.Count - 1)
                {
                    nextTowerImage.sprite = Resources.Load<Sprite>("Texture/Weapons/icon_tower/" + "tower9");
                    nextTowerNameText.text = "-";
                    nextTowerDefValueText.text = "-";
                    nextTowerCostText.text = "-";
                    updateButton.gameObject.GetComponent<Button>().interactable = false;
                    return;
                }


                nextTowerImage.sprite = Resources.Load<Sprite>("Texture/Weapons/icon_tower/" + towerlist[i+1].pic);
                nextTowerNameText.text = LTLocalization.GetText("" + towerlist[i+1].localName);
                nextTowerDefValueText.text = "" + towerlist[i+1].health;
                nextTowerCostText.text = "" + towerlist[i+1].upgradeCoinCost;
               
                // The button gets the next tower and UnlockTower as the method to call back.
                updateButton.Init(towerlist[i+1], GameCashType.Coin, UnlockTower,CoinCostType.Tower);

                tower = towerlist[i+1];
            }
        }
    }
    /// <summary>
    /// Equips the tower staged by ShowTowerInfo and redraws. It needs ShopView.instance to be set
    /// so the shop can refresh its tip marker and coins.
    /// </summary>
    void UnlockTower()
    {
        GameData.Instance.profileData.CurrTowerId = tower.id;
        ShowTowerInfo();
        ShopView.instance.ShowTipPoint();
        ShopView.instance.ShowCoin();
    }
}
