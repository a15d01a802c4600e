/*
 * Plays one interface sound chosen by its SfxType value.
 */
namespace CalsaLio.Audio.API
{
    public interface IAudioPlayerModel
    {
        void PlaySfx(SfxType type);
    }
}
