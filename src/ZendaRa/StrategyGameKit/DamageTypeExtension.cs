/*
 * Gives DamageType an AsString extension that returns the enum member's name through ToString.
 */
namespace ZendaRa.StrategyGameKit
{
    public static class DamageTypeExtension
    {
        public static string AsString(this DamageType type)
        {
            return type.ToString();
        }
    }
}
