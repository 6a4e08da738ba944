/*
 * Loads a tower's stats from its protobuf file into public fields, and nothing is saved back.
 */
using System;
using UnityEngine;
using ZendaRa;
using System.IO;

[Serializable]
public class TowerData : ZendaRaObject
{
    public string id;
    public int localName;
    public float health;
    public string actionName;
    public string pic;
    public int upgradeCoinCost;
    public string upgradeMoneyCostId;
    public int upgradeVideoCost;

    public override void Init()
    {
        Initialize(GetType().Name + "_" + id);
    }
    public override void ReadFromProtobuf()
    {
        byte[] file = File.ReadAllBytes(protobufFilePath);
        TowerDataProtobuf data = TowerDataProtobuf.Parser.ParseFrom(file);
        id = data.Id;
        // int.Parse throws a FormatException when the stored name is not integer text.
        localName = int.Parse(data.Name);
        health = data.MaxBlood;
        actionName = data.AnimationName;
        pic = data.Pic;
        upgradeCoinCost = data.CoinCost;
        // Concatenating with an empty string turns MoneyCost into its string form.
        upgradeMoneyCostId = String.Concat(data.MoneyCost, string.Empty);
        upgradeVideoCost = data.VideoPointCost;
    }

    /// <summary>
    /// The body is empty, so edits to these fields are never written to the file.
    /// </summary>
    public override void WriteToProtobuf()
    {
        
    }
}
