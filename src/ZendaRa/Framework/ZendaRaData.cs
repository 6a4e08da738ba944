/*
 * A ScriptableObject holding in-app product definitions and plugin settings, with the record types
 * for them and the event args used to report purchases. Init, run by ZendaRaFramework after
 * loading, sets the asset as Instance and indexes the products by id.
 */
using System;
using System.Collections.Generic;

namespace ZendaRa
{
    public class ZendaRaData : XJScriptableObject
    {
        public static ZendaRaData Instance;

        public List<IapProduct> iapProductDataList;
        /// <summary>
        /// Unity does not serialize dictionaries, so this is rebuilt from iapProductDataList on
        /// each Init.
        /// </summary>
        public Dictionary<string, IapProduct> iapProductDataDictionary;
        public PluginManagerConfig pluginManagerConfig;

        public override void Init()
        {
            base.Init();
            Instance = this;
            iapProductDataDictionary = new Dictionary<string, IapProduct>();
            if (iapProductDataList != null)
            {
                for (int i = 0; i < iapProductDataList.Count; i++)
                {
                    // Products sharing an id collapse to the last one in the list; a null id makes
                    // the dictionary throw.
                    iapProductDataDictionary[iapProductDataList[i].id] = iapProductDataList[i];
                }
            }
        }
    }

    [Serializable]
    public class PluginManagerConfig
    {
        public string developerEmail;
    }

    [Serializable]
    public class IapProduct
    {
        public string id;
        public string priceTag;
        public IapProductType iapProductType;
    }

    public class IapEventArgs : EventArgs
    {
        public bool Success;
        public string iapProductId;

        public IapEventArgs(bool success, string iapProductId)
        {
            Success = success;
            this.iapProductId = iapProductId;
        }
    }
}
