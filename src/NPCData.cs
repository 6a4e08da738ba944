/*
 * Serializable per-character configuration covering type, model action id, speed, health, coin
 * reward, attack and precision values, skill id and optional helmet; GameData indexes these by
 * npcId.
 */
using UnityEngine;

/// <summary>
/// Game role model data
/// </summary>
[System.Serializable]
public class NPCData
{
    public string npcId;
    public NPCType npcType;
    /// <summary>
    /// Id model behavior
    /// </summary>
    public string modelAction;

    public float minSpeed;
    public float health;
    public int provideCoin;

    public float magnification;
    public float deathPower;

    public float attack;
    public float minAttackRate;
    public float maxAttackRate;
    public float initialPrecision;
    public float lastPrecision;
    public float addPrecisionInterval;

    public string skillId;

    public int location;
    public bool isHaveHelmet;
    public string helmetId;

}
