/*
 * Keeps each switch as a saved bool pref that starts on, and passes every switch on to the
 * gameplay audio whether or not it is saved.
 */
using CalsaLio.API;
using CalsaLio.Audio.API;
using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Audio
{
    /// <summary>
    /// Keeps the music and sound switches in saved prefs and applies them to the gameplay audio.
    /// </summary>
    public class AudioSettingsModel : IAudioSettingsModel
    {
        private const string KEY_BASE = "CalsaLio.Audio.";

        private readonly BoolPP musicEnabled = new BoolPP(KEY_BASE + "musicEnabled", true);
        private readonly BoolPP sfxEnabled = new BoolPP(KEY_BASE + "sfxEnabled", true);

        public bool MusicEnabled => musicEnabled;
        public bool SfxEnabled => sfxEnabled;

        public void SwitchMusic(bool isEnabled, bool save)
        {
            // Without save the pref is untouched, so MusicEnabled still gives the saved choice for
            // a later restore.
            if (save) musicEnabled.Value = isEnabled;
            HApi.Gameplay.SetMusicEnabled(isEnabled);
        }

        public void SwitchSfx(bool isEnabled, bool save)
        {
            if (save) sfxEnabled.Value = isEnabled;
            HApi.Gameplay.SetSfxEnabled(isEnabled);
        }
    }
}
