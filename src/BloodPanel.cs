/*
 * Draws a unit's health bar on the canvas under its body_skeleton child. Init caches the child
 * parts and starting values, and ChangeBlood and ChangeShield replace the stored values. Each
 * frame, Update eases the bar's fill toward current / max and scales the bar and text with the
 * skeleton. Init must run before the first Update, since Update reads fields set only there.
 */
using System.Collections;
using System.Collections.Generic;
using ZendaRa.StrategyGameKit;
using ZendaRa;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class BloodPanel : MonoBehaviour
{
    //血量数字
    private HUDText hudText;
    //血条
    private Image bloodBar;

    private GameObject Bar;

    private Image headShot;

    private Canvas bloodCanvas;

    [HideInInspector]
    public bool critical = false;

    float lastTimeBlood;
    float currentBlood;
    float bloodMax;

    float lastTimeShield;


    float currentShield;
    float shieldMax;

    public void Init(int sortingOrder, float currentBlood, float bloodMax, float currentShield, float shieldMax, bool friend)
    {
        hudText = transform.Find("body_skeleton/Canvas/BloodText").GetComponent<HUDText>();
        Bar = transform.Find("body_skeleton/Canvas/BloodBarBG").gameObject;
        headShot = transform.Find("body_skeleton/Canvas/HeadShot").GetComponent<Image>();

        bloodBar = transform.Find("body_skeleton/Canvas/BloodBarBG/Image").GetComponent<Image>();
        bloodCanvas = transform.Find("body_skeleton/Canvas").GetComponent<Canvas>();

        this.currentBlood = currentBlood;
        this.bloodMax = bloodMax;
        this.currentShield = currentShield;
        this.shieldMax = shieldMax;
        lastTimeShield = currentShield;

        lastTimeBlood = currentBlood;
        // Starting the eased fill at the real ratio keeps the bar from animating up from zero.
        lerp_fillAmount = currentBlood / bloodMax;

        skeleton = transform.Find("body_skeleton");
        // The sorting order sets whether this canvas draws above or below other units' bars.
        bloodCanvas.sortingOrder = sortingOrder;
    }
    public void ChangeBlood(float currentBlood, float bloodMax)
    {
        this.currentBlood = currentBlood;
        this.bloodMax = bloodMax;
        lastTimeBlood = currentBlood;
        // At zero health or below, the bar hides after 0.5 s. Nothing in this class shows it
        // again.
        if (currentBlood <= 0)
            StartCoroutine(HideBar());
    }
    IEnumerator HideBar()
    {
        yield return new WaitForSeconds(0.5f);
        Bar.SetActive(false);
    }
    public void ChangeShield(float currentShield, float maxShield)
    {
        this.currentShield = currentShield;
        this.shieldMax = maxShield;
        lastTimeShield = currentShield;
    }

    public void HeadShot()
    {
        float AlphaValue = 1;
        // Tweens a local value from 1 to 0 over 3 s. Each step writes it as the alpha of a white
        // tint, so the headshot image fades out.
        var Alpha = DOTween.To(() => { return AlphaValue; }, (x) => { AlphaValue = x; }, 0, 3);
        Alpha.OnUpdate(() => {
            headShot.color = new Vector4(1, 1, 1, AlphaValue);
        });

    }

    Transform skeleton;
    Sprite[] bloodBarSpriteArray;
    float lerp_fillAmount;
    void Update()
    {
        // A factor of 0.2 per frame makes this frame-rate dependent. Going from 1.0 toward 0.5,
        // the fill reads 0.9, then 0.82, and so on.
        lerp_fillAmount = Mathf.Lerp(lerp_fillAmount, currentBlood / bloodMax, 0.2f);
        bloodBar.fillAmount = lerp_fillAmount;
        // The number text is kept at 1% of the skeleton's scale.
        hudText.transform.localScale = skeleton.transform.localScale * 0.01f;
        bloodBar.transform.localScale = skeleton.transform.localScale;
    }

}
