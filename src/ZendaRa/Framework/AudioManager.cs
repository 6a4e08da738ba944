/*
 * Plays looping background music and one-shot tones, loading clips by enum name from Resources,
 * and keeps the on/off switches in PlayerPrefs. Awake adds the two AudioSource components, so
 * PlayTone, PlayMusic, StopMusic and the MusicStatus setter need Awake to have run first.
 */
using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// Music and tones from "Audio/<name>"; the on/off settings are kept in PlayerPrefs.
    /// </summary>
    public class AudioManager : MonoBehaviour
    {
        public static AudioManager Instance;

        private const string MusicKey = "music_status";
        private const string SoundKey = "sound_status";
        private AudioSource musicSource;
        private AudioSource toneSource;

        public bool MusicStatus
        {
            // A missing key reads as 1, so music is on by default; SoundStatus works the same way.
            get { return PlayerPrefs.GetInt(MusicKey, 1) == 1; }
            set
            {
                PlayerPrefs.SetInt(MusicKey, value ? 1 : 0);
                // Turning music off stops it at once; turning it on replays the clip last set by
                // PlayMusic, if there is one.
                if (!value)
                {
                    musicSource.Stop();
                }
                else if (musicSource.clip != null)
                {
                    musicSource.Play();
                }
            }
        }

        public bool SoundStatus
        {
            get { return PlayerPrefs.GetInt(SoundKey, 1) == 1; }
            set { PlayerPrefs.SetInt(SoundKey, value ? 1 : 0); }
        }

        void Awake()
        {
            Instance = this;
            musicSource = gameObject.AddComponent<AudioSource>();
            musicSource.loop = true;
            toneSource = gameObject.AddComponent<AudioSource>();
        }

        public void PlayTone(ToneType toneType)
        {
            // No clip is loaded when the tone is None or sound is off.
            if (toneType != ToneType.None && SoundStatus)
            {
                toneSource.PlayOneShot(LoadClip(toneType.ToString()));
            }
        }

        public void PlayMusic(MusicType musicType)
        {
            // The clip is assigned even when music is off, so turning MusicStatus on later starts
            // this track.
            musicSource.clip = LoadClip(musicType.ToString());
            if (MusicStatus)
            {
                musicSource.Play();
            }
        }

        public void StopMusic()
        {
            musicSource.Stop();
        }

        private static AudioClip LoadClip(string name)
        {
            // E.g. MusicType.GameScene loads "Audio/GameScene".
            return Resources.Load<AudioClip>("Audio/" + name);
        }
    }
}
