/*
 * Periodic health change: each tick adds buffData.value[0] to the receiver's Blood, clamped to
 * 0..MaxBlood, so positive values heal and negative values drain.
 */
using UnityEngine;
namespace ZendaRa.StrategyGameKit
{
    public class BuffCure : Buff
    {
        #region Public Methods

        public override void Init(BuffData buffData, Character attackCharacter, Character acceptCharacter, AttackData attackData, GameObject particle = null)
        {
            base.Init(buffData, attackCharacter, acceptCharacter, attackData, particle);
            this.attackData = attackData;
            switch (buffData.buffEffectType)
            {
                case BuffEffectType.Fire:
                    // Fire delays its first tick by one interval, while AddHealth keeps the base
                    // timer at 0 and ticks at once.
                    intervalTimer = buffData.interval;
                    break;
                case BuffEffectType.AddHealth:
                    break;
            }
        

        }

        protected override void DoBuff()
        {
            // A target already at 0 Blood is left untouched.
            if (acceptCharacter.Blood > 0)
            {

                Debug.Log(buffData.value[0]);
                // Blood 30 with value -10 and MaxBlood 100 gives 20, and value +90 would cap at
                // 100.
                acceptCharacter.Blood = Mathf.Clamp(acceptCharacter.Blood + buffData.value[0], 0, acceptCharacter.MaxBlood);
                acceptCharacter.ChangeBlood();
                 // A tick that empties Blood kills with zero damage credited to the giver and
                 // ends the buff, returning its particle.
                 if (acceptCharacter.Blood <= 0)
                {
                    DamageInfo info = new DamageInfo(attackCharacter, 0, attackData); 
                    acceptCharacter.Kill(info);
                    BuffEnd();
                    Destroy(this);
                }
            }

        }



        #endregion

    }
}
