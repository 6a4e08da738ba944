/*
 * Serializable set of animation durations, including a prepare-attack duration for each of four
 * numbered guns.
 */
using UnityEngine;

[System.Serializable]
public class PlayerAnimationConfig 
{
    public float enterStageduration;
    public float prepareAttackDuration;
   
    public float prepareAttackGun0Duration;    
    public float prepareAttackGun1Duration;
    public float prepareAttackGun2Duration;
    public float prepareAttackGun3Duration;
}
