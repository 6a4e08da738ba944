/*
 * Holds a damage-reduction amount and a cap, read from buffData.value[0] and value[1]. On expiry
 * it turns the receiver's defence off through OperateDefence(false) and returns its particle to
 * the pool.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    public class BuffReduceDamage : Buff
    {
        /// <summary>
        /// Nothing in this class writes this field.
        /// </summary>
        public float currReduceDamage;
        public float reduceDamage;
        public float maxReduceDamage;
        #region Public Methods
        public override void Init(BuffData buffData, Character attackCharacter, Character acceptCharacter, AttackData attackData,GameObject particle = null)
        {
            this.buffData = buffData;
            this.attackCharacter = attackCharacter;
            this.acceptCharacter = acceptCharacter;
            this.attackData = attackData;
            reduceDamage = buffData.value[0];
            maxReduceDamage = buffData.value[1];
            // The fields are stored before base.Init starts the expiry countdown, and base.Init
            // assigns the same four fields again.
            base.Init(buffData, attackCharacter, acceptCharacter, attackData,particle);

        }

        protected override void DoBuff()
        {
        }

        protected override void BuffEnd()
        {
            acceptCharacter.OperateDefence(false);

            if (particle != null)
            {
                ResourceManager.Instance.ReturnObjectToPool(particle);
            }

        }
        #endregion
    }
}
