namespace CalsaLio.Audio.API
{
    /// <summary>
    /// The interface sounds.
    /// </summary>
    public enum SfxType
    {
        Tap,
        Toggle,
        Untoggle,
        Locked
    }
}
