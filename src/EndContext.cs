/*
 * Builds a context whose UI type is looked up by the name "EndView".
 */
using UnityEngine;
using ZendaRa;

public class EndContext : BaseContext
{

    public EndContext()
        : base(Singleton<UIManager>.Instance.GetUIType("EndView"))
    {

    }

}
