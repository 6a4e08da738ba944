/*
 * Fills one pooled helmet row from a HelmetData and switches it between a buy state and an equip
 * state. Init caches the child widgets by path, so it has to run before UnLockHel, Equiped or
 * UnEquip, which use those fields. For an unowned helmet the buy button goes to ButtonCoin with
 * UnLockHel as its callback. An owned helmet instead gets an equip click that selects the row's ID
 * in HelDetail.
 */
using UnityEngine;
using UnityEngine.UI;
using ZendaRa;

public class HelItemManager : PoolObject
{
    private ButtonCoin buyHel;
    private Button equipButton;
    private GameObject buyButtonObject;
    private GameObject equipButtonObject;
    private Image icon;
    private Text helNameText;
    private Text defText;
    private Text costText;
    private Text buyText;
    /// <summary>
    /// ID given to Init and passed to HelDetail.instance.Choose. The equipped check compares
    /// hel.id, not this value.
    /// </summary>
    private int currentHelId;
    /// <summary>
    /// Kept so UnLockHel can mark the same HelmetData as owned.
    /// </summary>
    private HelmetData Hel;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Init(HelmetData hel, int ID)
    {
        Hel = hel;
        currentHelId = ID;
        equipButton = transform.Find("Equip").GetComponent<Button>();
        buyButtonObject = transform.Find("Buy").gameObject;
        equipButtonObject = transform.Find("Equip").gameObject;
        icon = transform.Find("Icon/Image").GetComponent<Image>();
        helNameText = transform.Find("HelName").GetComponent<Text>();
        defText = transform.Find("Def").GetComponent<Text>();
        costText = transform.Find("Cost").GetComponent<Text>();
        buyText = transform.Find("Buy/Text").GetComponent<Text>();
        // The sprite name is hel.pic under a fixed Resources folder; Resources.Load returns null
        // when no sprite matches.
        icon.sprite = Resources.Load<Sprite>("Texture/Weapons/icon_hel/" + hel.pic);
        helNameText.text = LTLocalization.GetText(hel.localName.ToString());
        // Concatenating with string.Empty turns the number into its text form.
        defText.text = string.Empty + hel.health;
        costText.text = string.Empty + hel.upgradeCoinCost;
        // For an unowned helmet this same label is replaced again in the else branch below.
        buyText.text = LTLocalization.GetText("1");
        buyHel = transform.Find("Buy").GetComponent<ButtonCoin>();
        if (hel.Own)
        {
            buyButtonObject.SetActive(false);
            equipButtonObject.SetActive(true);
            // Every Init of an owned helmet replaces the click listener, so a pooled row that is
            // initialised more than once keeps one.
            equipButtonObject.GetComponent<Button>().onClick.RemoveAllListeners();
            equipButtonObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                AudioManager.Instance.PlayTone(ToneType.ButtonClick);

                HelDetail.instance.Choose(currentHelId);
            });

            // Only the helmet whose id matches the profile's current helmet gets the equipped
            // label; every other owned row gets the unequipped one.
            if (hel.id == GameData.Instance.profileData.CurrHelmetId)
            {
                Equiped();
            }
            else
            {
                UnEquip();
            }
        }
        else
        {
            buyButtonObject.transform.Find("Text").GetComponent<Text>().text = LTLocalization.GetText("153");
            // The row passes the helmet, the coin currency and the helmet cost type, together with
            // UnLockHel as the callback.
            buyHel.Init(hel, GameCashType.Coin, UnLockHel, CoinCostType.Hel);
        }
    }

    public void UnLockHel()
    {
        // Moves the row to its owned state: it swaps the buttons, wires the equip click, selects
        // this row's ID straight away and then has SkillView redraw the coin count.
        Hel.Own = true;
        buyButtonObject.SetActive(false);
        equipButtonObject.SetActive(true);
        equipButtonObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioManager.Instance.PlayTone(ToneType.ButtonClick);

            HelDetail.instance.Choose(currentHelId);
        });
        HelDetail.instance.Choose(currentHelId);
        SkillView.instance.ShowCoin();
    }

    public void Equiped()
    {
        equipButtonObject.transform.Find("Text").GetComponent<Text>().text = LTLocalization.GetText("155");
    }

    public void UnEquip()
    {
        equipButtonObject.transform.Find("Text").GetComponent<Text>().text = LTLocalization.GetText("154");
    }
}
