using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// The bones and colliders of a character's skeleton that attacks, AIs and buffs reach for.
    /// </summary>
    public class CharacterPartController : MonoBehaviour
    {
        public Transform headRootBone;
        public Transform leftFootRootBone;
        public Transform rightFootRootBone;
        public Transform weaponShootPos;
        public Transform weaponRoot;
        public Transform waistRootBone;
        public Transform rightArmRootBone;
        public Transform rightArmBase;
        public Transform leftArmRootBone;
        public SkeletonUtilityBone rightArmBone;
        public SkeletonUtilityBone waistBone;
        public List<Transform> colliders = new List<Transform>();
    }
}
