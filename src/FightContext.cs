/*
 * Context that opens the "FightView" UI type through the UI manager.
 */
using ZendaRa;

public class FightContext : BaseContext
{
    public FightContext() : base(Singleton<UIManager>.Instance.GetUIType("FightView"))
    {

    }
}
