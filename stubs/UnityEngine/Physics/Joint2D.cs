// Stand-in for UnityEngine.HingeJoint2D and JointAngleLimits2D (Unity engine): state only, for running the scripts headless.
namespace UnityEngine
{
    public struct JointAngleLimits2D
    {
        public float min, max;
    }

    public sealed class HingeJoint2D : Behaviour
    {
        public JointAngleLimits2D limits { get; set; }
    }
}
