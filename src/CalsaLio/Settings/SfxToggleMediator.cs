/*
 * Sets the toggle from the sound effects flag in the audio settings, then passes each toggle
 * change to SwitchSfx.
 */
using CalsaLio.Audio.API;
using CalsaLio.Strange;

namespace CalsaLio.Settings
{
    public class SfxToggleMediator : HToggleMediator<SfxToggle>
    {
        [Inject] private IAudioSettingsModel audioSettings;

        public override void OnRegister()
        {
            Setup(audioSettings.SfxEnabled);
            base.OnRegister();
        }

        protected override void OnClick(bool value) => audioSettings.SwitchSfx(value, true);
    }
}
