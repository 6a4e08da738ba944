using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// Views show, hide or destroy themselves; the base bodies do nothing.
    /// </summary>
    public abstract class BaseView : MonoBehaviour
    {
        public virtual void InitOnce()
        {
        }

        public virtual void OnEnter(BaseContext context)
        {
        }

        public virtual void OnExit(BaseContext context)
        {
        }

        public virtual void OnPause(BaseContext context)
        {
        }

        public virtual void OnResume(BaseContext context)
        {
        }
    }
}
