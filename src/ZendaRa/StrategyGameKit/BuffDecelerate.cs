/*
 * Slow effect that is applied once and undone once. Init switches on each iceEffect child under
 * the receiver's part colliders and scales down the SkeletonAnimation speed under this component's
 * transform. BuffEnd switches the ice visuals off and puts the speed back to 1. Nothing happens on
 * each tick.
 */
using UnityEngine;
using Spine.Unity;
using DG.Tweening;

namespace ZendaRa.StrategyGameKit
{
    public class BuffDecelerate : Buff
    {
        MeshRenderer[] meshRenderers;

        #region Public Methods
        public override void Init(BuffData buffData, Character attackCharacter, Character acceptCharacter, AttackData attackData, GameObject particle=null)
        {
            base.Init(buffData, attackCharacter, acceptCharacter, attackData,particle);
            meshRenderers = transform.GetComponentsInChildren<MeshRenderer>();

            // Colliders that have no iceEffect child are skipped.
            if (acceptCharacter.characterPartController.colliders != null)
            {
                for (int i = 0; i < acceptCharacter.characterPartController.colliders.Count; i++)
                {
                    Transform iceEffect = acceptCharacter.characterPartController.colliders[i].Find("iceEffect");
                    if(iceEffect != null)
                    {
                        iceEffect.gameObject.SetActive(true);
                    }
                }
            }

            SkeletonAnimation[] skeletonAnimation = transform.GetComponentsInChildren<SkeletonAnimation>();
            for (int i = 0; i < skeletonAnimation.Length; i++)
            {
                // Turns the slow percentage into a speed factor: value 30 gives 0.7, and the clamp
                // makes 120 stop the animation at 0 and keeps -20 at 1.
                float timeScale =(100 - buffData.value[0])/100f;
                skeletonAnimation[i].timeScale = Mathf.Clamp(timeScale ,0,1);
            }

        }


        protected override void DoBuff()
        {
        }

        /// <summary>
        /// Sets timeScale to 1 rather than to an earlier stored value, and does not call
        /// base.BuffEnd, so the particle passed to Init is not returned to the pool here.
        /// </summary>
        protected override void BuffEnd()
        {
            if (acceptCharacter.characterPartController.colliders != null)
            {
                for (int i = 0; i < acceptCharacter.characterPartController.colliders.Count; i++)
                {
                    Transform iceEffect = acceptCharacter.characterPartController.colliders[i].Find("iceEffect");
                    if (iceEffect != null)
                    {

                        iceEffect.gameObject.SetActive(false);
                    }
                }
            }


            SkeletonAnimation[] skeletonAnimation = transform.GetComponentsInChildren<SkeletonAnimation>();
            for (int i = 0; i < skeletonAnimation.Length; i++)
            {
                skeletonAnimation[i].timeScale = 1f;
            }

            meshRenderers = transform.GetComponentsInChildren<MeshRenderer>();
        }

        #endregion
    }
}
