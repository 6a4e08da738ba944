/*
 * Keeps one scarf's configuration and saves only its owned flag to a protobuf file. The other
 * public fields are neither read nor written here. Setting Own rewrites the file at once, while
 * SetOwn changes the flag in memory only.
 */
using System;
using UnityEngine;
using ZendaRa;
using System.IO;
using Google.Protobuf;

[Serializable]
public class ScarfData : ZendaRaObject
{
    public string id;
    public int localName;
    public float health;
    public string actionName;
    public string pic;
    public int upgradeCoinCost;
    public string upgradeMoneyCostId;
    public int upgradeVideoCost;
    public string scarfSkin;
    //是否拥有
    [SerializeField]
    private bool own;

    public override void Init()
    {
        // For id "2" the key is "ScarfData_2".
        Initialize(GetType().Name + "_" + id);
    }
    public override void ReadFromProtobuf()
    {
        byte[] file = File.ReadAllBytes(protobufFilePath);
        ScarfDataProtobuf data = ScarfDataProtobuf.Parser.ParseFrom(file);
        own = data.Own;
    }

    public override void WriteToProtobuf()
    {
        ScarfDataProtobuf data = new ScarfDataProtobuf();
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
    /// Changes the flag without saving. It reaches the file only when WriteToProtobuf next runs.
    /// </summary>
    public void SetOwn(bool own)
    {
        this.own = own;
    }
}
