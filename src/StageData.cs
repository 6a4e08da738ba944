/*
 * Plain serializable record of one stage's settings: kill target, monster pools and wave timing, a
 * special monster pool, opening conditions, rewards, and health, speed and coin growth values. It
 * has no methods and no storage of its own. All fields are public and filled from outside, and any
 * array left unassigned is null.
 */
using System;
using UnityEngine;
using ZendaRa;

/// <summary>
/// It does not derive from ZendaRaObject, so unlike the other data classes it has no Init and no
/// protobuf read or write.
/// </summary>
[Serializable]
public class StageData
{
    public string id;
    public StageType stageType; //关卡类型
    public int passCondition; //过关所需杀怪数量
    public string[] monsterPoolConfig1;//出怪池子
    public string[] monsterPoolConfig2;
    public string[] monsterPoolConfig3;//出怪池子
    public int[] monsterAppearPos; //关卡出怪口
    public int[] monsterNumPerWave; //每波出怪数量
    public float[] intervalPerWave; //每波刷怪间隔
    public float delayTimePerWave; //延时多长时间出怪
    public int totalWaveNum; //波数

    public string[] specialMonsterPoolConfig; //万恶之源出怪池
    public int specialMonsterAppearNum;//万恶之源一轮出怪数量
    public int specialMonsterAppearMaxNum;//万恶之源出怪总数限制
    public float specialMonsterInterval;//万恶之源出怪间隔
    public int specialMonsterAppearWave;//万恶之源开始刷怪轮数

    public float maxSameTimeMonsterNum; //每次出怪量基础值
    public int openCondition; //开启关卡条件
    public int openConditionNum;//开启关卡条件对应数值
    public int firstFinishReward;//第一次完成关卡获得金币
    public FinishRewardType finishRewardType;
    public int finishRewardNum;
    public string scene;

    public float healthIntervalTime; //怪物健康值加成间隔
    public float additiveHealth;   //满足波数增值（怪物健康值）
    public float additiveHealthIntervalTime;   //怪物健康值加成间隔
    public float additiveHealthScale;   //每满足一次增值，增值倍增
    public float additiveHealthWaveNum; //上下限出波波数 出多少波增加一次

    public float speedIntervalTime;    //怪物速度加成间隔
    public float additiveSpeed;  //满足增速次数（移动速度）
    public float additiveSpeedIntervalTime;  //怪物速度加成间隔
    public float additiveSpeedScale;  //每满足一次增值，增值倍增
    public float maxAdditiveSpeed;  //上下限移速加成键改用最大速度

    public float additiveCoin;    //获得金币倍数
    public float coinIntervalTime; //获得金币倍数间隔
    public float additiveCoinScale;  //首杀金币倍数（击杀怪物获得的金币倍数）
    public float additiveCoinIntervalTime;  //击杀金币增加倍数间隔
    public float maxAdditiveCoin;
}
