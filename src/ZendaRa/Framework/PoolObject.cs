using UnityEngine;

namespace ZendaRa
{
    // ResourceManager calls InitOnce once, when it first creates the pooled object.
    public class PoolObject : MonoBehaviour
    {
        public virtual void InitOnce()
        {
        }
    }
}
