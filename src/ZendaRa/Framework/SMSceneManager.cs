/*
 * Loads scenes by SceneType, mapping each enum ordinal to a name in sceneNames.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ZendaRa
{
    public class SMSceneManager : MonoBehaviour
    {
        public static SMSceneManager Instance;

        private static readonly string[] sceneNames = { "FightScene" };

        void Awake()
        {
            Instance = this;
        }

        public void LoadScreen(SceneType sceneType)
        {
            // A SceneType with no entry at its ordinal throws IndexOutOfRangeException.
            SceneManager.LoadScene(sceneNames[(int)sceneType]);
        }
    }
}
