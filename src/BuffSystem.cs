/*
 * Attaches a status effect to a character. A single lazily created instance picks a component type
 * from the buff's type, adds it to the receiving character's GameObject, plays the buff's particle
 * effect at an offset from a parent transform, and passes both to the component's Init.
 */
using UnityEngine;
using ZendaRa.StrategyGameKit;

public class BuffSystem
{
    private static BuffSystem instance;
    /// <summary>
    /// The private constructor leaves Instance as the only way to obtain the object.
    /// </summary>
    private BuffSystem() { }
    public static BuffSystem Instance
    {
        get
        {
            // The instance is created on first access and reused afterwards.
            if (instance == null)
            {
                instance = new BuffSystem();
            }
            return instance;
        }
    }

    public void AddBuff(BuffData buffData, Character attackCharacter, Character acceptCharacter, AttackData attackData, Transform parent)
    {
        Buff buff = null;
        int toward = 0;
        GameObject go = null;
        // Any buff type without a case here adds no component and plays no effect.
        switch (buffData.buffType)
        {
            case BuffType.Cure:
                buff = acceptCharacter.gameObject.AddComponent<BuffCure>();
                // Facing is 1 when the attacker's x is greater than the receiver's, otherwise -1,
                // including equal x; for example, attacker x=5 and receiver x=2 gives 1.
                toward = attackCharacter.transform.position.x > acceptCharacter.transform.position.x ? 1 : -1;
                // The effect is placed at the parent's position plus the buff offset, under the
                // parent.
                go = ZendaRa.ParticleManager.Instance.PlayEffect(buffData.effectId, parent.position + buffData.offset, parent, toward);
                // Init runs after the effect plays so the component receives the spawned effect
                // object.
                buff.Init(buffData, attackCharacter, acceptCharacter, attackData, go);
                break;
            case BuffType.ReduceDamage:
                buff = acceptCharacter.gameObject.AddComponent<BuffReduceDamage>();
                toward = attackCharacter.transform.position.x > acceptCharacter.transform.position.x ? 1 : -1;
                go = ZendaRa.ParticleManager.Instance.PlayEffect(buffData.effectId, parent.position + buffData.offset, parent, toward);
                buff.Init(buffData, attackCharacter, acceptCharacter, attackData, go);
                break;
            case BuffType.Decelerate:
                buff = acceptCharacter.gameObject.AddComponent<BuffDecelerate>();
                toward = attackCharacter.transform.position.x > acceptCharacter.transform.position.x ? 1 : -1;
                go = ZendaRa.ParticleManager.Instance.PlayEffect(buffData.effectId, parent.position + buffData.offset, parent, toward);
                buff.Init(buffData, attackCharacter, acceptCharacter, attackData, go);
                break;
            case BuffType.DontAttack:
                buff = acceptCharacter.gameObject.AddComponent<BuffDontAttack>();
                toward = attackCharacter.transform.position.x > acceptCharacter.transform.position.x ? 1 : -1;
                go = ZendaRa.ParticleManager.Instance.PlayEffect(buffData.effectId, parent.position + buffData.offset, parent, toward);
                buff.Init(buffData, attackCharacter, acceptCharacter, attackData, go);
                break;
        }
    }
}
