using System.Collections.Generic;
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// Aiming guide: the predicted flight path of the next arrow, shown after a delay.
    /// </summary>
    public class LineScript : MonoBehaviour
    {
        public int pointCount = 60;
        private List<Vector3> points = new List<Vector3>();
        private List<bool> pointShown = new List<bool>();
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
            while (pointShown.Count <= index)
            {
                pointShown.Add(true);
            }
            pointShown[index] = show;
        }

        public void SetPos(Vector3 startPos, Vector3 velocity, float timeStep, bool isNormalAttack, float startWidth, float endWidth)
        {
            // Storm arrows fly straight; the others fall with the scene gravity.
            Vector3 gravity = isNormalAttack ? (Vector3)Physics2D.gravity : Vector3.zero;
            points.Clear();
            for (int i = 0; i < pointCount; i++)
            {
                float t = i * timeStep;
                points.Add(startPos + velocity * t + gravity * (0.5f * t * t));
            }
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
