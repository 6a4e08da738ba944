/*
 * Context whose view type is looked up by the name "PauseView".
 */
using UnityEngine;
using ZendaRa;

public class PauseContext : BaseContext
{
    public PauseContext() : base(Singleton<UIManager>.Instance.GetUIType("PauseView"))
    {

    }
}
