/*
 * Serializable settings for one damage box: size, offset and shape, timing, effects and sound,
 * push and blast-up values, an optional buff id and energy restored. damageRate scales attack
 * damage in both hurtboxes, while targetShift and targetShiftTime drive the push in
 * CharacterHurtBox.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    [System.Serializable]
    public class DamageBoxData
    {
        public string id;
        public float damageRate;
        public TargetType targetType;
        public BoxType boxType;
        public Vector3 offset;
        public Vector2 boxSize;
        public ParticleType effectId;
        public float effectDelayTime;
        public float delayTime;
        public float duration;
        public float parentShiftTime;
        public float parentShift;
        public bool canBlastUp;
        public float blastUpHeigh;
        public float targetShiftTime;
        public float targetShift;
        public float targetHoldDuration;
        public ParticleType targetEffectId;
        public string buffId;
        public ToneType toneId;
        public int restoreEnergy;
    }
}
