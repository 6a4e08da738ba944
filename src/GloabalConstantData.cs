using UnityEngine;

/// <summary>
/// Global tuning values that are shared across all stages and enemies.
/// </summary>
[System.Serializable]
public class GloabalConstantData
{
    /// <summary>
    /// The main character's health value.
    /// </summary>
    public float majorHealth;

    /// <summary>
    /// angle -90: a
    /// angle 00:   b
    /// angle 90: a
    /// </summary>
    public float hightA;
    public float hightB;

    /// <summary>
    /// position near car: a
    /// position near edge: b
    /// </summary>
    public float widthA;
    public float widthB;


    /// <summary>
    /// Corpse return time
    /// </summary>
    public float monsterReturnTime;

    /// <summary>
    /// Number of reusable corpses
    /// </summary>
    public int monsterRetruenNum;
    /// <summary>
    /// Delay before a projectile is returned, on the same basis as monsterReturnTime.
    /// </summary>
    public float projectileReturnTime;

    /// <summary>
    /// Percentage of headshot damage
    /// </summary>
    public float shootHeadScale;

    /// <summary>
    /// Attack close to the ideal distance
    /// </summary>
    public float nearAttackPos;

    /// <summary>
    /// kungfu ideal attack distance
    /// </summary>
    public float kongfuAttackPos;

    /// <summary>
    /// Ninja's ideal attack distance
    /// </summary>
    public float ninjaAttackPos;

    /// <summary>
    /// Giant's ideal attack distance
    /// </summary>
    public float giantAttackPos;

    /// <summary>
    /// The number of new monsters generated in a stage
    /// </summary>
    public int bowNum;

    /// <summary>
    /// The time interval between generating a wave of monsters
    /// </summary>
    public float gameSpawnMonsterDelayTime;

    /// <summary>
    /// Determining the user's swipe effectiveness
    /// </summary>
    public float shootDragDistanceScale;

    public float platformDispearTime;

    /// <summary>
    /// Adjust the rigidbody mass of the corresponding data
    /// </summary>
    public float[] ajusetMass;

    /// <summary>
    /// TO determine the configuration of the stage number arrow
    /// </summary>
    public float buyArrowEx;

    /// <summary>
    /// Determine the impulse coefficient of the prop (discarded)
    /// </summary>
    public float deadPower;

    /// <summary>
    /// Shooting gesture animation playback time
    /// </summary>
    public float shootPoseLastTime;

    /// <summary>
    /// The body is touching the ground and death is triggered
    /// </summary>
    public float deadTimeByGround;

    /// <summary>
    /// Interval between object pooling returns
    /// </summary>
    public float lineDelayTime;

    /// <summary>
    /// percentage of accuracy decline
    /// </summary>
    public float precisionMissPercent;

    /// <summary>
    /// Determine the offset parameters of headers around headshot detection
    /// </summary>
    public float headDamageScale;
}
