/*
 * Plays music and effects through two AudioSources that Awake adds to its own object: one loops
 * music and the other plays one-shot effects. Muting uses the mute flag instead of stopping
 * playback, so StartSound brings back audio that kept running. Awake mutes at once when the saved
 * sound setting is off.
 */
using UnityEngine;

namespace LorneRa
{
    /// <summary>
    /// 声音：背景音乐和音效，声音关闭时静音
    /// </summary>
    public class SoundManager : MonoBehaviour
    {
        public static SoundManager Instance { get; private set; }

        private AudioSource m_BGMSource;
        private AudioSource m_EffectSource;

        void Awake()
        {
            Instance = this;

            m_BGMSource = gameObject.AddComponent<AudioSource>();
            m_BGMSource.loop = true;
            m_EffectSource = gameObject.AddComponent<AudioSource>();

            if (!GameDataManager.IsOpenSound)
            {
                StopSound();
            }
        }

        public void PlayEffect(SoundName Name)
        {
            PlayEffect(Name.ToString());
        }

        /// <summary>
        /// 按音效名播放
        /// </summary>
        public void PlayEffect(string Name)
        {
            // The clip is loaded from Resources by name on every call, and a name that is not
            // found plays nothing.
            AudioClip clip = Resources.Load<AudioClip>(Name);
            if (clip != null)
            {
                m_EffectSource.PlayOneShot(clip);
            }
        }

        public void PlayBGM(SoundName Name)
        {
            m_BGMSource.clip = Resources.Load<AudioClip>(Name.ToString());
            m_BGMSource.Play();
        }

        public void SetBGM(float Volume)
        {
            // Only the music volume changes; effects keep their own volume.
            m_BGMSource.volume = Volume;
        }

        public void StartSound()
        {
            m_BGMSource.mute = false;
            m_EffectSource.mute = false;
        }

        public void StopSound()
        {
            m_BGMSource.mute = true;
            m_EffectSource.mute = true;
        }
    }
}
