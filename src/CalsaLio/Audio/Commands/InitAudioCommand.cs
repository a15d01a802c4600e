using CalsaLio.Audio.API;
using CalsaLio.Strange;

namespace CalsaLio.Audio.Commands
{
    /// <summary>
    /// Applies the saved music and sound switches at start-up.
    /// </summary>
    public class InitAudioCommand : HCommand
    {
        [Inject] private IAudioSettingsModel audioSettings;

        public override void Execute()
        {
            audioSettings.SwitchMusic(audioSettings.MusicEnabled, false);
            audioSettings.SwitchSfx(audioSettings.SfxEnabled, false);
        }
    }
}
