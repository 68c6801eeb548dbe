using Bow.Data;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// 背景音乐和音效各用一个AudioSource；ConfigManager.Music / Sound为0时有声
    /// </summary>
    public class AudioManager
    {
        private static AudioManager _instance;
        private AudioSource m_music;
        private AudioSource m_sound;

        public static AudioManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AudioManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// isAutoDestroy为false时，播放的对象跨场景保留
        /// </summary>
        private AudioSource GetSource(ref AudioSource source, string name, bool isAutoDestroy)
        {
            if (source == null)
            {
                source = new GameObject(name).AddComponent<AudioSource>();
            }
            if (!isAutoDestroy)
            {
                Object.DontDestroyOnLoad(source.gameObject);
            }
            return source;
        }

        public void PlayBgMusic(string name, bool isAutoDestroy, bool loop)
        {
            AudioSource source = GetSource(ref m_music, "BgMusic", isAutoDestroy);
            source.clip = ObjectPoolManager.Instance.LoadAudioClipByName(name);
            source.loop = loop;
            source.mute = ConfigManager.Instance.Music != 0;
            source.Play();
        }

        public void PlaySound(string name, bool isAutoDestroy)
        {
            AudioSource source = GetSource(ref m_sound, "Sound", isAutoDestroy);
            source.clip = ObjectPoolManager.Instance.LoadAudioClipByName(name);
            source.loop = false;
            source.mute = ConfigManager.Instance.Sound != 0;
            source.Play();
        }

        public void SetBgMusicVolumn(bool isOpen)
        {
            if (m_music != null)
            {
                m_music.mute = !isOpen;
            }
        }

        public void SetSoundVolumn(bool isOpen)
        {
            if (m_sound != null)
            {
                m_sound.mute = !isOpen;
            }
        }
    }
}
