/*
 * A pooled slot item that holds a skill id and, after a click sound, passes itself to the callback
 * given in Init, so the owner can read its Id.
 */
using System;
using UnityEngine;
using DG.Tweening;
using ZendaRa.StrategyGameKit;
using UnityEngine.UI;
using UnityEngine.Events;
public class ArrowItemManager : ZendaRa.PoolObject
{
    private UnityEngine.UI.Button equipButton;
    private String id;
    private Action<ArrowItemManager> callback;

    public String Id
    {
        get
        {
            return id;
        }
    }

    public override void InitOnce()
    {
        base.InitOnce();
    }

    /// <summary>
    /// Each call replaces the child button's listeners, so a reused pooled object fires the
    /// callback once per click.
    /// </summary>
    public void Init( String skillId, Action<ArrowItemManager> callback)
    {
        this.callback = callback;
        id = skillId;
        // The first Button found on this object or its children is used.
        equipButton = gameObject.GetComponentInChildren<UnityEngine.UI.Button>();
        equipButton.onClick.RemoveAllListeners();
        equipButton.onClick.AddListener(OnSelectedButtonClick);
    }

    public void OnSelectedButtonClick()
    {
        ZendaRa.AudioManager.Instance.PlayTone(ZendaRa.ToneType.ButtonClick);
        // Init must have run first, since the callback is only set there.
        callback(this);
    }
}
