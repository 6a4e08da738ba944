// Stand-in for spine-unity (Spine.Unity, Spine.Unity.Modules): a skeleton that plays placeholder animations over time.
using System;
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        // Stand-in for skeletonDataAsset: Resources path of the placeholder skeleton, e.g. "Spine/opponent105".
        public string skeletonDataPath;
        public bool loop;
        public float timeScale = 1;
        [SerializeField] private string _animationName;
        [NonSerialized] public AnimationState state;
        [NonSerialized] public bool valid;
        [NonSerialized] private Skeleton skeleton;

        public Skeleton Skeleton
        {
            get { Initialize(false); return skeleton; }
        }

        public AnimationState AnimationState
        {
            get { Initialize(false); return state; }
        }

        public string AnimationName
        {
            get
            {
                Initialize(false);
                TrackEntry entry = state.GetCurrent(0);
                return entry == null ? null : entry.animation.name;
            }
            set
            {
                Initialize(false);
                if (_animationName == value)
                {
                    TrackEntry entry = state.GetCurrent(0);
                    if (entry != null && entry.loop == loop) return;
                }
                _animationName = value;
                if (string.IsNullOrEmpty(value))
                    state.ClearTrack(0);
                else
                    state.SetAnimation(0, value, loop);
            }
        }

        public void Initialize(bool overwrite)
        {
            if (valid && !overwrite) return;
            valid = true;
            skeleton = new Skeleton();
            state = new AnimationState(SkeletonData.Load(skeletonDataPath));
            if (!string.IsNullOrEmpty(_animationName))
                state.SetAnimation(0, _animationName, loop);
        }

        internal override void EngineAwake()
        {
            Initialize(false);
        }

        void Update()
        {
            if (!valid) return;
            state.Update(Time.deltaTime * timeScale);
            state.Apply(skeleton);
        }
    }

    public class SkeletonUtilityBone : MonoBehaviour
    {
        public enum Mode { Follow, Override }

        public Mode mode;
    }
}

namespace Spine.Unity.Modules
{
    public class SkeletonRagdoll2D : MonoBehaviour
    {
        /// <summary>
        /// Does nothing in this stub; in spine-unity, Apply hands the bones to 2D rigidbodies and
        /// joints so the skeleton falls as a ragdoll.
        /// </summary>
        public void Apply()
        {
        }
    }
}
