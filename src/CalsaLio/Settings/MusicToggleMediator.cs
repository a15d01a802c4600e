/*
 * Sets the toggle from the music setting, then sends each toggle change back through SwitchMusic.
 */
using CalsaLio.Audio.API;
using CalsaLio.Strange;

namespace CalsaLio.Settings
{
    public class MusicToggleMediator : HToggleMediator<MusicToggle>
    {
        [Inject] private IAudioSettingsModel audioSettings;

        public override void OnRegister()
        {
            // The initial toggle state comes from the audio settings model before the base
            // registration runs.
            Setup(audioSettings.MusicEnabled);
            base.OnRegister();
        }

        protected override void OnClick(bool value) => audioSettings.SwitchMusic(value, true);
    }
}
