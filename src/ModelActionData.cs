/*
 * Serializable entry naming a model's run, walk, idle and attack animations with chance values and
 * a trigger distance; GameData indexes entries by actionId.
 */
using UnityEngine;
using ZendaRa.StrategyGameKit;

[System.Serializable]
public class ModelActionData 
{
    public string actionId;
    public string model;
    public string run;    
    public string walk;
    public float walkChance;
    public string idleAction1;
    public float idle1Chance;
    public string idle2Action;
    public float idle2Chance;
    public string idle3Action;
    public float idle3Chance;
    public string attackAction;
    public float triggerDistance;

}
