/*
 * Draws the cooldown overlay for one skill button. Init stores the skill index, reads the full
 * cooldown from attackDataList and turns on the character or the tower mode. Each frame, Update
 * reads the remaining time from mainCharacter.Attacks and turns it into a fill fraction and whole
 * seconds. It clears the display when the time reaches zero. Tower mode also keeps the button
 * non-interactable until then, and a FightEnd event clears both modes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZendaRa;

public class CoolDownControl : MonoBehaviour {

    private Image coolDownImage;
    private Text coolDownSecondText;

    /// <summary>
    /// The same index selects the entry in CoolDownTimes or TowerCoolDownTimes and in
    /// attackDataList.
    /// </summary>
    private int currentSkillId;

    private float coolDownSecond;

    private bool characterSkillbeginCoolDown;
    private bool towerSkillbeginCoolDown;

    private float maxCoolDownSecond;

    private void OnEnable()
    {
        Singleton<XJEventManager>.Instance.AddListener(XJEventType.FightEnd, Reset);
    }

    private void OnDisable()
    {
        Singleton<XJEventManager>.Instance.RemoveListener(XJEventType.FightEnd, Reset);
    }

    void Start()
    {
        coolDownImage = transform.Find("Image/CoolImage").GetComponent<Image>();
        coolDownSecondText = transform.Find("Image/Text").GetComponent<Text>();
    }

    void Update()
    {
        if (characterSkillbeginCoolDown)
        {
            // Remaining time is read from the attack data every frame. This component only
            // displays it and never counts it down itself.
            coolDownSecond = GameData.Instance.dataUnion.mainCharacter.Attacks.CoolDownTimes[currentSkillId];

            if (coolDownSecond <= 0)
            {
                characterSkillbeginCoolDown = false;
                coolDownImage.fillAmount = 0;
                coolDownSecondText.text = string.Empty;
                // Returning here skips the tower block for this frame.
                return;
            }
            else
            {
                // With 2.5 s left of a 10 s maximum, fill becomes 0.25 and the text shows "2",
                // because the int cast truncates.
                coolDownImage.fillAmount = coolDownSecond / maxCoolDownSecond;
                coolDownSecondText.text = string.Empty + (int)coolDownSecond;
            }
        }
        if (towerSkillbeginCoolDown)
        {
            coolDownSecond = GameData.Instance.dataUnion.mainCharacter.Attacks.TowerCoolDownTimes[currentSkillId];
            // The button is turned non-interactable every frame while tower cooldown runs and only
            // re-enabled once the time reaches zero.
            GetComponent<Button>().interactable = false;
            if (coolDownSecond <= 0)
            {
                GetComponent<Button>().interactable = true;
                towerSkillbeginCoolDown = false;
                coolDownImage.fillAmount = 0;
                coolDownSecondText.text = string.Empty;
            }
            else
            {
                coolDownImage.fillAmount = coolDownSecond / maxCoolDownSecond;
                coolDownSecondText.text = string.Empty + (int)coolDownSecond;
            }
        }
    }

    public void Init(int skillId,SkillType skillType)
    {
        currentSkillId = skillId;
        if (skillType == SkillType.character)
        {
            maxCoolDownSecond = GameData.Instance.attackDataList[skillId].coolDownTime;
            characterSkillbeginCoolDown = true;
        }
        else
        {
            // Tower skills read attackDataList at skillId + 13, so skillId 2 reads entry 15.
            maxCoolDownSecond = GameData.Instance.attackDataList[skillId + 13].coolDownTime;
            towerSkillbeginCoolDown = true;
        }
    }

    /// <summary>
    /// Clears both modes at fight end, leaving an empty overlay with no seconds text.
    /// </summary>
    private void Reset(object sender, System.EventArgs args)
    {
        characterSkillbeginCoolDown = false;
        coolDownImage.fillAmount = 0;
        coolDownSecondText.text = string.Empty;

        towerSkillbeginCoolDown = false;
        coolDownImage.fillAmount = 0;
        coolDownSecondText.text = string.Empty;
    }
}
