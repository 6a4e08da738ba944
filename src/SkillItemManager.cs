/*
 * Pooled list entry for one skill. Init stores the skill id and a selection callback, loads the
 * icon named in that skill's attack data, and wires the child button. A click plays the button
 * sound and passes this item to the callback, which can read Id to learn which skill was picked.
 */
using System;
using ZendaRa;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ZendaRa.StrategyGameKit;

public class SkillItemManager : PoolObject
{
    private Image icon;
    private Button equipButton;

    private string id;
    public string Id
    {
        get
        {
            return id;
        }
    }

    private Action<SkillItemManager> callback;
    public override void InitOnce()
    {
        base.InitOnce();
    }
    /// <summary>
    /// skillId must be a key of attackDataDictionary or the lookup throws; if no sprite is found at
    /// the built path, the image gets a null sprite.
    /// </summary>
    public void Init(string skillId, Action<SkillItemManager> callback)
    {
        this.callback = callback;
        id = skillId;
        icon = GetComponent<Image>();
        icon.sprite = Resources.Load<Sprite>("Texture/Weapons/icon_skill/" + GameData.Instance.attackDataDictionary[skillId].icon);
        equipButton = gameObject.GetComponentInChildren<Button>();
        // Each call replaces the listener, so calling Init again on the same pooled item still makes
        // one click fire the callback once.
        equipButton.onClick.RemoveAllListeners();
        equipButton.onClick.AddListener(OnSelectedButtonClick);
    }
    public void OnSelectedButtonClick()
    {
        AudioManager.Instance.PlayTone(ToneType.ButtonClick);
        callback(this);
    }
}
