/*
 * Context whose UI type is the one UIManager looks up under the name SkillView.
 */
using ZendaRa;


public class SkillContext : BaseContext
{
    public SkillContext() : base(Singleton<UIManager>.Instance.GetUIType("SkillView"))
    {
    }
}
