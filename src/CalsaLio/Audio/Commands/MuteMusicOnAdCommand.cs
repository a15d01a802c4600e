using CalsaLio.Audio.API;
using CalsaLio.Strange;

namespace CalsaLio.Audio.Commands
{
    /// <summary>
    /// Silences the music while an ad shows, without changing the saved switch.
    /// </summary>
    public class MuteMusicOnAdCommand : HCommand
    {
        [Inject] private IAudioSettingsModel audioSettings;

        public override void Execute() => audioSettings.SwitchMusic(false, false);
    }
}
