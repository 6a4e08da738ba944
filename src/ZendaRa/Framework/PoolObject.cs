using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// ResourceManager calls InitOnce once, when it first creates the pooled object.
    /// </summary>
    public class PoolObject : MonoBehaviour
    {
        public virtual void InitOnce()
        {
        }
    }
}
