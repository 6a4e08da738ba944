/*
 * Context whose view type is looked up by the name "QuitGameView".
 */
using UnityEngine;
using UnityEngine.UI;
using ZendaRa;

public class QuitGameContext : BaseContext
{
    public QuitGameContext() : base(Singleton<UIManager>.Instance.GetUIType("QuitGameView"))
    {
    }
}
