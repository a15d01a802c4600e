using CalsaLio.API;
using CalsaLio.Audio.API;
using UnityEngine;

namespace CalsaLio.Audio
{
    /// <summary>
    /// Plays each interface sound from Resources/Audio/&lt;type&gt; through the gameplay audio, so the
    /// sound switch applies to it.
    /// </summary>
    public class AudioPlayerModel : IAudioPlayerModel
    {
        public void PlaySfx(SfxType type) => HApi.Gameplay.PlaySfx(Resources.Load<AudioClip>("Audio/" + type));
    }
}
