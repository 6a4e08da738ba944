using UnityEngine;
using ZendaRa.StrategyGameKit;

namespace ZendaRa.StrategyGameKit
{
    public interface IMob
    {
        Transform Transform { get; }
        Vector2 Velocity { get; set; }
        bool Grounded { get; }
    }

    public interface IStrategy
    {
    }
}

namespace Helper
{
    public interface IHurtable
    {
        Character Character { get; }
        void Damage(DamageInfo info);
    }

    public interface IRaycastColliderWithIMob
    {
        IMob Mob { get; set; }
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
