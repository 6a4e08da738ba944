/*
 * Creates the persistent framework object from a prefab, then loads the localization table and the
 * two data assets a frame later and reports success through loadEvent. The loaded flag keeps the
 * data from loading twice; later Create calls only raise the event again.
 */
using System;
using System.Collections;
using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// The persistent object that carries the managers and loads the game's data.
    /// </summary>
    public class ZendaRaFramework : MonoBehaviour
    {
        public static ZendaRaFramework Instance;

        public Action<LoadEvenetType> loadEvent;
        private bool loaded;

        public static ZendaRaFramework Create(string path)
        {
            if (Instance == null)
            {
                // Only the first call instantiates; DontDestroyOnLoad keeps the object across
                // scene loads.
                GameObject go = Instantiate(Resources.Load<GameObject>(path));
                DontDestroyOnLoad(go);
                Instance = go.GetComponent<ZendaRaFramework>();
            }
            // A load runs on every call, so each caller that sets loadEvent gets its callback.
            Instance.StartCoroutine(Instance.Load());
            return Instance;
        }

        void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Runs a frame later, so the caller has set loadEvent by then.
        /// </summary>
        private IEnumerator Load()
        {
            yield return null;
            if (!loaded)
            {
                LTLocalization.Load();
                GameData gameData = Resources.Load<GameData>("Data/GameData");
                ZendaRaData zendaRaData = Resources.Load<ZendaRaData>("Data/ZendaRaData");
                if (gameData == null || zendaRaData == null)
                {
                    Debug.LogError("ZendaRaFramework: Data/GameData or Data/ZendaRaData is missing");
                    // On missing data, loaded stays false and loadEvent is not raised, so no
                    // success callback arrives.
                    yield break;
                }
                gameData.Init();
                zendaRaData.Init();
                loaded = true;
            }
            if (loadEvent != null)
            {
                loadEvent(LoadEvenetType.SUCCESS);
            }
        }
    }
}
