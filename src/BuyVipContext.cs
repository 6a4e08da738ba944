/*
 * A context entry that opens the UI type registered as BuyVipView.
 */
using UnityEngine;
using ZendaRa;
using ZendaRa.XJCommon;
using UnityEngine.UI;
using DG.Tweening;
using ZendaRa.StrategyGameKit;

public class BuyVipContext : BaseContext {

    public BuyVipContext() : base(Singleton<UIManager>.Instance.GetUIType("BuyVipView")) {
    }
}
