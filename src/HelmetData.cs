/*
 * Serializable helmet configuration whose ownership flag is persisted to a protobuf file. Init
 * registers the object under a key built from its type name and id, ReadFromProtobuf restores only
 * own, and the Own setter rewrites the whole file on every assignment.
 */
using UnityEngine;
using Google.Protobuf;

[System.Serializable]
public class HelmetData : ZendaRa.ZendaRaObject
{
    public string id;
    public int localName;
    public float health;
    public string actionName;
    public string pic;
    public int upgradeCoinCost;
    public string upgradeMoneyCostId;
    public int upgradeVideoCost;
    public string helmentSkin;

    [SerializeField]
    private bool own = false;
    public Sprite texture;

    public override void Init()
    {
        // For id "h1" the key is "HelmetData_h1"; a subclass would put its own type name in front.
        Initialize(this.GetType().Name + "_" + id);
    }


    public override void ReadFromProtobuf()
    {
        byte[] arrayBuffer = System.IO.File.ReadAllBytes(protobufFilePath);
        HelDataProtobuf model = HelDataProtobuf.Parser.ParseFrom(arrayBuffer);
        this.own = model.Own;
    }

    public override void WriteToProtobuf()
    {
        HelDataProtobuf data = new HelDataProtobuf();
        data.Own = Own;
        byte[] file = null;
        using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
        {
            data.WriteTo(ms);
            file = ms.ToArray();
        }
        System.IO.File.WriteAllBytes(protobufFilePath, file);
    }

    public bool Own
    {
        set
        {
            own = value;
            WriteToProtobuf();
        }
        get
        {
            return own;
        }
    }

    /// <summary>
    /// Changes ownership in memory only, without writing the file, unlike the Own setter.
    /// </summary>
    public void SetOwn(bool own)
    {
        this.own = own;
    }

}
