using CalsaLio.Audio.API;
using CalsaLio.Strange;

namespace CalsaLio.Audio.Commands
{
    /// <summary>
    /// Gives the music back its saved switch once an ad ends.
    /// </summary>
    public class RestoreMusicAfterAdCommand : HCommand
    {
        [Inject] private IAudioSettingsModel audioSettings;

        public override void Execute() => audioSettings.SwitchMusic(audioSettings.MusicEnabled, false);
    }
}
