using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// Sits on a bow platform and returns it to the pool once its archer is gone.
    /// </summary>
    public class DestroyController : MonoBehaviour
    {
        private GameObject target;
        private Character character;
        private bool linked;

        public void Init(GameObject target)
        {
            this.target = target;
            character = target != null ? target.GetComponent<Character>() : null;
            linked = true;
        }

        void Update()
        {
            if (!linked)
            {
                return;
            }
            if (target == null || !target.activeInHierarchy || (character != null && character.Blood <= 0f))
            {
                linked = false;
                target = null;
                character = null;
                ResourceManager.Instance.ReturnObjectToPool(gameObject);
            }
        }
    }
}
