/*
 * Persists player settings in PlayerPrefs and applies the master volume to the audio mixer.
 * Initialize must run before SetMasterVolume, because it loads the mixer and then reapplies the
 * saved volume.
 */
using UnityEngine;
using UnityEngine.Audio;
using Karting.Util;
namespace Karting.Logic
{
    public class SettingManager : IInitialize
    {
        private static readonly string masterVolumeKey = "MasterVolume";
        private static readonly string directionControlKey = "DirectionControl";
        private static readonly string driftDisabledKey = "driftDisabled";
        private AudioMixer gameMixer;

        public void Initialize()
        {
            gameMixer = ResourceLoader.Load<AudioMixer>("Audio/MainAudioMixer");
            SetMasterVolume(GetMasterVolume());
        }

        public bool GetDriftDisabled()
        {
            // Stored as 0 or 1, and only a stored 1 counts as disabled.
            return PlayerPrefs.GetInt(driftDisabledKey, 0) == 1;
        }

        public void SetDriftDisabled(bool value)
        {
            Debug.Log("SetDriftDisabled : " + value);
            PlayerPrefs.SetInt(driftDisabledKey, value ? 1 : 0);
        }

        public int GetDirectionControl()
        {
            return PlayerPrefs.GetInt(directionControlKey, 0);
        }

        public void SetDirectionControl(int value)
        {
            Debug.Log("SetDirectionControl : " + value);
            PlayerPrefs.SetInt(directionControlKey, value);
        }

        public float GetMasterVolume()
        {
            return PlayerPrefs.GetFloat(masterVolumeKey, 1f);
        }

        public void SetMasterVolume(float value)
        {
            Debug.Log("SetMasterVolume : " + value);
            // The mixer receives the clamped value, while the raw value is what gets saved.
            gameMixer.SetFloat(masterVolumeKey, LogarithmicDbTransform(Mathf.Clamp01(value)));
            PlayerPrefs.SetFloat(masterVolumeKey, value);
        }

        private float LogarithmicDbTransform(float volume)
        {
            // Maps 0..1 onto -80..0 dB along a log curve. 0 gives log(1) = 0, which becomes -80
            // dB; 1 gives 0 dB; and 0.1 gives log(9.9) / log(90) * 80 - 80, about -39 dB.
            volume = Mathf.Log(89f * volume + 1f) / Mathf.Log(90f) * 80f;
            return volume - 80;
        }
    }
}
