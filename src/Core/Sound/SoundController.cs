/*
 * Holds the sound-effect and music on/off flags in one shared instance. It loads them from
 * PlayerPrefs and writes each change straight back. Initialize must run before the getters are
 * read, because until then both fields hold false rather than the stored or default values. The
 * setters store true as 1 and false as 0.
 */
using Assets.Sources.Data;
using UnityEngine;

namespace Assets.Sources.Core.Sound
{
    class SoundController
    {
        private bool _soundEnabledFx;
        private bool _musicEnabledFx;

        /// <summary>
        /// Private, so the static MyInstance is the only instance.
        /// </summary>
        private SoundController()
        {
            
        }
        private static readonly SoundController MyInstance = new SoundController();
        public static SoundController Instance { get { return MyInstance; } }

        public void Initialize()
        {
            // A missing key counts as enabled. A stored int reads as true when it is nonzero, so
            // any value other than 0 means on.
            _soundEnabledFx = PlayerPrefs.HasKey(PrefKeys.SoundEnabled) ? System.Convert.ToBoolean(PlayerPrefs.GetInt(PrefKeys.SoundEnabled)) : true; 
            _musicEnabledFx = PlayerPrefs.HasKey(PrefKeys.MusicEnabled) ? System.Convert.ToBoolean(PlayerPrefs.GetInt(PrefKeys.MusicEnabled)) : true;
        }


        public bool SoundEnabledFx
        {
            get
            {
                return _soundEnabledFx;
            }
            set
            {
                _soundEnabledFx = value;
                PlayerPrefs.SetInt(PrefKeys.SoundEnabled, System.Convert.ToInt32(_soundEnabledFx));
            }
        }

        public bool MusicEnabledFx
        {
            get
            {
                return _musicEnabledFx;
            }
            set
            {
                _musicEnabledFx = value;
                PlayerPrefs.SetInt(PrefKeys.MusicEnabled, System.Convert.ToInt32(_musicEnabledFx));
            }
        }
    }
}
