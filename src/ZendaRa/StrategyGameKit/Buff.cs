/*
 * Base component for timed effects on a character. Init records who gave and who received the
 * effect, then starts a countdown that runs BuffEnd and removes the component after
 * buffData.duration seconds. In the meantime Update calls DoBuff once per buffData.interval, and
 * subclasses fill in both hooks.
 */
using UnityEngine;
using System.Collections;

namespace ZendaRa.StrategyGameKit
{
    public class Buff : MonoBehaviour
    {
        /// <summary>
        /// Starts at 0, so the first DoBuff fires on the first Update unless a subclass sets this
        /// timer in Init.
        /// </summary>
        protected float intervalTimer;


        public BuffData buffData;
        //给予buff的角色
        protected Character attackCharacter;
        //被给予buff的角色
        protected Character acceptCharacter;
        public AttackData attackData;
        protected GameObject particle;
        public virtual void Init(BuffData buffData, Character attackCharacter, Character acceptCharacter, AttackData attackData,GameObject particle = null)
        {
            this.buffData = buffData;
            this.attackCharacter = attackCharacter;
            this.acceptCharacter = acceptCharacter;
            this.attackData = attackData;
            this.particle = particle;
            StartCoroutine(Remove(buffData.duration));
        }
        #region Private Methods

        void Update()
        {
            //每隔buff interval进行恢复
            if (intervalTimer <= 0f)
            {
                DoBuff();
                intervalTimer = buffData.interval;
            }
            else
            {
                intervalTimer -= Time.deltaTime;
            }
        }


        IEnumerator Remove(float duration)
        {
            yield return new WaitForSeconds(duration);
            BuffEnd();
            Destroy(this);
        }

        #endregion

        #region Public Methods

        protected virtual void BuffEnd()
        {
            if (particle != null)
            {
                ResourceManager.Instance.ReturnObjectToPool(particle);
            }
        }

        protected virtual void DoBuff()
        {

        }

        /// <summary>
        /// Removes the component without running BuffEnd, and destroying it also stops the pending
        /// Remove coroutine.
        /// </summary>
        public void DirectDestroy()
        {
            Destroy(this);
        }
        #endregion
    }
}
