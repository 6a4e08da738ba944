/*
 * Keeps a stack of UI contexts, each naming a view type, and calls the views' lifecycle hooks as
 * contexts are pushed and popped. Push pauses the view on top and enters the new one; Pop exits
 * the top view and resumes the one beneath. Views are reached through UIManager and the BaseView
 * component on their GameObject.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZendaRa
{
    public class BaseContext
    {
        public UIType ViewType { get; private set; }

        public BaseContext(UIType viewType)
        {
            ViewType = viewType;
        }
    }

    public class ContextManager
    {
        private readonly Stack<BaseContext> contextStack = new Stack<BaseContext>();

        public void Init()
        {
            contextStack.Clear();
        }

        public void Push(BaseContext nextContext)
        {
            if (contextStack.Count != 0)
            {
                BaseContext curContext = contextStack.Peek();
                // GetLiveUI only looks up, so a view that no longer exists is not rebuilt just to
                // be paused.
                BaseView curView = GetView(Singleton<UIManager>.Instance.GetLiveUI(curContext.ViewType));
                if (curView != null)
                {
                    curView.OnPause(curContext);
                }
            }
            contextStack.Push(nextContext);
            // GetSingleUI builds the view from its prefab if none is alive, so the entered view
            // exists whenever the prefab loads.
            BaseView nextView = GetView(Singleton<UIManager>.Instance.GetSingleUI(nextContext.ViewType));
            if (nextView != null)
            {
                nextView.OnEnter(nextContext);
            }
        }

        public void Pop()
        {
            // Popping an empty stack does nothing.
            if (contextStack.Count == 0)
            {
                return;
            }
            BaseContext curContext = contextStack.Pop();
            BaseView curView = GetView(Singleton<UIManager>.Instance.GetLiveUI(curContext.ViewType));
            if (curView != null)
            {
                curView.OnExit(curContext);
            }
            if (contextStack.Count != 0)
            {
                BaseContext lastContext = contextStack.Peek();
                // The view being resumed is rebuilt if it was destroyed while paused.
                BaseView lastView = GetView(Singleton<UIManager>.Instance.GetSingleUI(lastContext.ViewType));
                if (lastView != null)
                {
                    lastView.OnResume(lastContext);
                }
            }
        }

        private static BaseView GetView(GameObject go)
        {
            return go == null ? null : go.GetComponent<BaseView>();
        }
    }
}
