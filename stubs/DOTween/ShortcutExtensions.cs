// Stand-in for DOTween's transform shortcuts (DG.Tweening.ShortcutExtensions), for running the scripts headless.
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
    /// <summary>
    /// Only DOLocalMove, DOScale, DOShakeScale and DOPath exist in this stub; DOTween's
    /// ShortcutExtensions also has DOMove, DORotate, DOLocalRotate and many others.
    /// </summary>
    public static class ShortcutExtensions
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float e)
        {
            return a + (b - a) * e;
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 s = Vector3.zero;
            return DOTween.Add(new TweenerCore<Vector3, Vector3, VectorOptions>(), target, duration, () => s = target.localPosition, e =>
            {
                Vector3 v = Lerp(s, endValue, e);
                target.localPosition = snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;
            });
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 s = Vector3.zero;
            return DOTween.Add(new TweenerCore<Vector3, Vector3, VectorOptions>(), target, duration, () => s = target.localScale,
                e => target.localScale = Lerp(s, endValue, e));
        }

        // Swings the scale around its start value, vibrato times a second, back to the start at the end.
        public static Tweener DOShakeScale(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool fadeOut = true)
        {
            Vector3 s = Vector3.zero;
            int swings = Math.Max(2, (int)(vibrato * duration));
            Tweener t = DOTween.Add(new TweenerCore<Vector3, Vector3[], VectorOptions>(), target, duration, () => s = target.localScale, e =>
            {
                // randomness is never read, so the scale swings on a plain sine along strength;
                // DOTween's shake picks random directions within randomness degrees.
                float amp = (float)Math.Sin(Math.PI * swings * e) * (fadeOut ? 1 - e : 1);
                target.localScale = s + strength * amp;
            });
            t.ease = Ease.Linear;
            return t;
        }

        // Moves along the waypoints (after the current position) at constant speed; CatmullRom curves through them.
        public static TweenerCore<Vector3, Path, PathOptions> DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            // gizmoColor and pathMode are never read in this stub; in DOTween gizmoColor sets the
            // colour of the path drawn in the editor's scene view.
            List<Vector3> pts = new List<Vector3>();
            List<float> lengths = new List<float>();
            return DOTween.Add(new TweenerCore<Vector3, Path, PathOptions>(), target, duration, () =>
            {
                List<Vector3> wps = new List<Vector3> { target.position };
                foreach (Vector3 p in path)
                    if (p != wps[wps.Count - 1]) wps.Add(p);
                pts.Add(wps[0]);
                for (int i = 0; i + 1 < wps.Count; i++)
                {
                    int steps = pathType == PathType.CatmullRom ? Math.Max(1, resolution) : 1;
                    Vector3 p0 = i > 0 ? wps[i - 1] : wps[0] * 2 - wps[1];
                    Vector3 p3 = i + 2 < wps.Count ? wps[i + 2] : wps[i + 1] * 2 - wps[i];
                    for (int k = 1; k <= steps; k++)
                        pts.Add(CatmullRom(p0, wps[i], wps[i + 1], p3, (float)k / steps));
                }
                lengths.Add(0);
                for (int i = 1; i < pts.Count; i++)
                    lengths.Add(lengths[i - 1] + (pts[i] - pts[i - 1]).magnitude);
            }, e =>
            {
                float d = e * lengths[lengths.Count - 1];
                int i = 1;
                while (i < pts.Count - 1 && lengths[i] < d) i++;
                if (pts.Count < 2) { target.position = pts[0]; return; }
                float seg = lengths[i] - lengths[i - 1];
                target.position = Lerp(pts[i - 1], pts[i], seg > 0 ? (d - lengths[i - 1]) / seg : 1);
            });
        }

        static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            return ((p1 * 2) + (p2 - p0) * t + (p0 * 2 - p1 * 5 + p2 * 4 - p3) * (t * t) + (p1 * 3 - p0 - p2 * 3 + p3) * (t * t * t)) * 0.5f;
        }
    }
}
