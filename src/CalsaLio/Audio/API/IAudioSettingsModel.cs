namespace CalsaLio.Audio.API
{
    /// <summary>
    /// The music and sound switches; the saved choice is what MusicEnabled and SfxEnabled give.
    /// </summary>
    public interface IAudioSettingsModel
    {
        bool MusicEnabled { get; }
        bool SfxEnabled { get; }

        /// <summary>
        /// Turns music on or off; with save the choice is kept, without it lasts until the next switch.
        /// </summary>
        void SwitchMusic(bool isEnabled, bool save);

        void SwitchSfx(bool isEnabled, bool save);
    }
}
