/*
 * Base types for game data: ZendaRaObject records saved to a per-key file under
 * persistentDataPath, and XJScriptableObject assets with an Init hook.
 */
using System;
using System.IO;
using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// A data record that keeps its saved state in its own protobuf file.
    /// </summary>
    [Serializable]
    public class ZendaRaObject
    {
        [NonSerialized]
        protected string protobufFilePath;

        public virtual void Init()
        {
        }

        /// <summary>
        /// A subclass calls this with its key: an existing file is read, otherwise one is written
        /// from current values. E.g. key "profile" uses "&lt;persistentDataPath&gt;/profile.bytes".
        /// </summary>
        protected void Initialize(string key)
        {
            protobufFilePath = Application.persistentDataPath + "/" + key + ".bytes";
            if (File.Exists(protobufFilePath))
            {
                ReadFromProtobuf();
            }
            else
            {
                WriteToProtobuf();
            }
        }

        public virtual void ReadFromProtobuf()
        {
        }

        public virtual void WriteToProtobuf()
        {
        }
    }

    public class XJScriptableObject : ScriptableObject
    {
        public virtual void Init()
        {
        }
    }
}
