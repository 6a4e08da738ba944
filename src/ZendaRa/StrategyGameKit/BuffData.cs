/*
 * Serializable buff settings: type, integer values, duration, tick interval, particle effect with
 * offset, skill level and effect type; OpponentHurtbox reads buffEffectType.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    [System.Serializable]
    public class BuffData
    {
        public string id;
        public BuffType buffType;
        public int[] value;
        public float duration;
        public float interval;

        public ParticleType effectId;
        
        public int skillLevel;
        public Vector3 offset;
        public BuffEffectType buffEffectType;

    }
}
