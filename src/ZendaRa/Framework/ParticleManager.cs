/*
 * Spawns effect objects from ResourceManager's pool, places and mirrors them, and returns each to
 * the pool after LifeTime. Each play gets a new number stored against its object, so if the pool
 * hands the same object out again before the timer ends, only the latest play's timer returns it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// Plays pooled effects from "Prefab/Effect/<type>"; each goes back to the pool after its lifetime.
    /// </summary>
    public class ParticleManager : MonoBehaviour
    {
        public static ParticleManager Instance;

        private const string EffectPath = "Prefab/Effect/";
        private const float LifeTime = 1f;
        private readonly Dictionary<GameObject, int> plays = new Dictionary<GameObject, int>();
        private int playCount;

        void Awake()
        {
            Instance = this;
        }

        public GameObject PlayEffect(ParticleType type, Vector3 position, Transform parent, int direction)
        {
            if (type == ParticleType.None)
            {
                return null;
            }
            GameObject effect = ResourceManager.Instance.GetObjectFromPool(EffectPath + type, true, 5);
            if (effect == null)
            {
                return null;
            }
            Transform t = effect.transform;
            t.SetParent(parent);
            t.position = position;
            Vector3 scale = t.localScale;
            // E.g. scale.x 2 with direction -1 gives -2; any direction of 0 or more gives +2,
            // whatever the sign in the pooled object.
            scale.x = direction < 0 ? -Mathf.Abs(scale.x) : Mathf.Abs(scale.x);
            t.localScale = scale;
            // Overwriting the entry makes any pending timer for this object from an earlier play
            // do nothing.
            plays[effect] = ++playCount;
            StartCoroutine(ReturnLater(effect, playCount));
            return effect;
        }

        /// <summary>
        /// Returns the effect unless it was taken for a later play meanwhile.
        /// </summary>
        private IEnumerator ReturnLater(GameObject effect, int play)
        {
            // WaitForSeconds runs on scaled time, so the wait stretches while Time.timeScale is 0.
            yield return new WaitForSeconds(LifeTime);
            int current;
            if (plays.TryGetValue(effect, out current) && current == play)
            {
                plays.Remove(effect);
                ResourceManager.Instance.ReturnObjectToPool(effect);
            }
        }
    }
}
