/*
 * Blocks attacking while active by setting the receiver's isDontAttack flag in Init and clearing
 * it in BuffEnd; WizardAIAttack.WantsAttack reads that flag.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    public class BuffDontAttack : Buff
    {
        #region Public Methods
        public override void Init(BuffData buffData, Character attackCharacter, Character acceptCharacter, AttackData attackData,GameObject particle = null)
        {
            base.Init(buffData, attackCharacter, acceptCharacter, attackData,particle);
            acceptCharacter.isDontAttack = true;
        }


        protected override void DoBuff()
        {
        }

        /// <summary>
        /// This override does not call base.BuffEnd, so no particle is returned to the pool.
        /// </summary>
        protected override void BuffEnd()
        {

            acceptCharacter.isDontAttack = false;
        }
        #endregion
    }
}
