/*
 * Declares memberless marker interfaces and empty static classes across five namespaces; having no
 * members, they add no behaviour and serve only as type names that other code can implement or
 * refer to.
 */
namespace ZendaRa.StrategyGameKit
{
    public interface IMob
    {
    }

    public interface IStrategy
    {
    }
}

namespace Helper
{
    public interface IHurtable
    {
    }

    public interface IRaycastColliderWithIMob
    {
    }
}

namespace ZenbeFen
{
    internal static class ZenbeFenMarker
    {
    }
}

namespace ZendaRa.Combat
{
    internal static class CombatMarker
    {
    }
}

namespace ZendaRa.XJCommon
{
    internal static class XJCommonMarker
    {
    }
}
