using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// Aiming guide: the predicted flight path of the next arrow, shown after a delay. Its dots are
    /// drawn by a renderer that is not here, so only whether it is shown is kept.
    /// </summary>
    public class LineScript : MonoBehaviour
    {
        private float showDelay;
        private float showTimer;
        private bool wantShow;
        private bool isShown;

        public bool IsShown
        {
            get { return isShown; }
        }

        public void SetLineShowDelay(float delay)
        {
            showDelay = delay;
        }

        public void Hidden()
        {
            wantShow = false;
            isShown = false;
            showTimer = 0f;
        }

        public void Show()
        {
            if (!wantShow)
            {
                wantShow = true;
                showTimer = 0f;
                isShown = showDelay <= 0f;
            }
        }

        public void SetPosShow(int index, bool show)
        {
        }

        public void SetPos(Vector3 startPos, Vector3 velocity, float timeStep, bool isNormalAttack, float startWidth, float endWidth)
        {
        }

        void Update()
        {
            if (wantShow && !isShown)
            {
                showTimer += Time.deltaTime;
                isShown = showTimer >= showDelay;
            }
        }
    }
}
