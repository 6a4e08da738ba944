// Stand-in for UnityEngine.Joint2D, HingeJoint2D and JointAngleLimits2D (Unity engine): state only, for running the scripts headless.
namespace UnityEngine
{
    public struct JointAngleLimits2D
    {
        public float min, max;
    }

    public class Joint2D : Behaviour { }

    public sealed class HingeJoint2D : Joint2D
    {
        public JointAngleLimits2D limits { get; set; }
    }
}
