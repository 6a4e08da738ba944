/*
 * Holds one weapon's configuration and sprites and saves only its owned flag to a protobuf file.
 * Setting Own saves at once, while SetOwn does not. The stats and sprites are neither loaded nor
 * saved here.
 */
using System;
using UnityEngine;
using ZendaRa;
using System.IO;
using Google.Protobuf;

[Serializable]
public class WeaponData : ZendaRaObject
{
    public string weaponId;
    public string localName;
    public int minAttackValue;
    public int maxAttackValue;
    public int minForece;
    public int maxForece;
    public string actorName;
    public string weaponPic;
    public int upgradeCoinCost;
    public string upgradeMoneyCostId;
    public int upgradeVideoCost;
    public WeaponType weaponType;
    public string shootWeaponPic;
    public string weaponBrokenPic;
    public string skillId;
    public string weaponSkin;
    //是否拥有
    [SerializeField]
    private bool own;
    public Sprite texture;
    public Sprite shootTexture;
    public Sprite textureBroken;
    public Sprite mulTextureBroken;

    public override void Init()
    {
        // The key uses weaponId, so weaponId "3" gives "WeaponData_3".
        Initialize(GetType().Name + "_" + weaponId);
    }
    public override void ReadFromProtobuf()
    {
        byte[] file = File.ReadAllBytes(protobufFilePath);
        WeaponDataProtobuf data = WeaponDataProtobuf.Parser.ParseFrom(file);
        own = data.Own;
    }

    public override void WriteToProtobuf()
    {
        WeaponDataProtobuf data = new WeaponDataProtobuf();
        // The file holds only the owned flag, so each write replaces it with the current value.
        data.Own = Own;
        byte[] file;
        using (var stream = new MemoryStream())
        {
            data.WriteTo(stream);
            file = stream.ToArray();
        }
        File.WriteAllBytes(protobufFilePath, file);
    }
    //是否拥有
    public bool Own
    {
        get { return own; }
        set
        {
            own = value;
            WriteToProtobuf();
        }
    }
    /// <summary>
    /// Sets the flag in memory only. It reaches the file at the next WriteToProtobuf.
    /// </summary>
    public void SetOwn(bool own)
    {
        this.own = own;
    }
}
