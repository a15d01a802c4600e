/*
 * Plays sound effects and looping background music through HApi.Gameplay, and registers itself as
 * the static Ref on Awake. Awake indexes the serialized sound settings by Sound. PlaySound(sound)
 * picks a clip index and hands it to PlaySound(sound, index), which picks that clip, gives it a
 * random volume and pitch, and records LastIndex for the next pick. Start starts music only when
 * the static music source is not already alive, so a later AudioManager instance leaves running
 * music alone; it then fades the volume in with a coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CalsaLio.API;
using CalsaLio.Utils.MinMaxRange;
using UnityEngine;

public class AudioManager : MonoBehaviour {
    [SerializeField] private AudioClip _music;
    [SerializeField] private SoundSetting[] _sounds;
    private static AudioSource _musicAudioSource;
    [SerializeField] [Range(0f, 1f)] private float _musicVolume = 1f;
    [SerializeField] private float _musicFadeIn = 1f;
 
    private readonly Dictionary<Sound, SoundSetting> _library = new Dictionary<Sound, SoundSetting>();
    private readonly MinMaxInt _indexRandomizer = new MinMaxInt(0, 1);

    // Singleton
    public static AudioManager Ref { get; private set; }

    public AudioSource PlaySound(Sound sound) {
        // The dictionary indexer throws KeyNotFoundException for a Sound that Awake did not
        // register, and this happens outside the try block.
        var soundSetting = _library[sound];
        var index = 0;
        // Sets the randomizer's upper bound to the clip count before any draw. With one clip the
        // index stays 0. With zero clips the index is also 0, and the modulo in the overload then
        // throws; that exception is logged and null is returned.
        if ((_indexRandomizer.max = soundSetting.Clips.Length) > 1) {
            if (soundSetting.IsRandom) {
                // Draws again until the index differs from LastIndex, so the same clip never plays
                // twice in a row.
                do {
                    index = _indexRandomizer.GetRandomValue();
                } while (soundSetting.LastIndex == index);
            } else {
                // Cycles through the clips in order. For example, LastIndex 2 with 3 clips gives
                // (2 + 1) % 3 = 0.
                index = (soundSetting.LastIndex + 1) % soundSetting.Clips.Length;
            }
        }
        return PlaySound(sound, index);
    }
    
    public AudioSource PlaySound(Sound sound, int index) {
        // Any exception from the lookup or from playback is logged and null is returned, so
        // callers must check for null.
        try {
            var soundSetting = GetSoundSetting(sound);
            // The modulo wraps indices past the end; for example, index 4 with 3 clips plays clip
            // 1.
            var clip = soundSetting.Clips[index % soundSetting.Clips.Length];
            var source = HApi.Gameplay.PlaySfx(clip);
            source.volume = soundSetting.VolumeRange.GetRandomValue();
            source.pitch = soundSetting.PitchRange.GetRandomValue();
            soundSetting.LastIndex = index;
            return source;
        } catch (Exception e) {
            Debug.LogError(e);
            return null;
        }
    }

    public AudioSource GetEmptyAudioSource() {
        try {
            return HApi.Gameplay.PlaySfx(null);
        } catch (Exception e) {
            Debug.LogError(e);
            return null;
        }
    }

    public SoundSetting GetSoundSetting(Sound sound) => _library[sound];
    
    /// <summary>
    /// Uses Unity's bool conversion of an Object, so this is false once the music source is
    /// destroyed or was never created.
    /// </summary>
    private static bool IsMusicPlaying => _musicAudioSource;

    private void Awake() {
        Ref = this;
        foreach (var soundSetting in _sounds) {
            // Dictionary.Add throws on a duplicate Sound, which aborts the rest of the
            // registration.
            _library.Add(soundSetting.Sound, soundSetting);
        }
    }

    private void Start() {
        if (IsMusicPlaying) {
            return;
        }

        _musicAudioSource = HApi.Gameplay.PlayMusic(_music);
        StartCoroutine(FadeInVolume(_musicAudioSource, _musicFadeIn, _musicVolume));
    }

    /// <summary>
    /// Raises volume linearly from 0 to maxVolume. For example, with duration 1 and max 0.8 the
    /// volume is 0.4 after 0.5 s, and Lerp clamps it at 0.8 on the last step. When duration is 0 or
    /// less the loop never runs.
    /// </summary>
    private static IEnumerator FadeInVolume(AudioSource audioSource, float duration, float maxVolume) {
        var elapsed = 0f;
 
        while(elapsed < duration) {
            elapsed += Time.deltaTime;
            audioSource.volume = Mathf.Lerp(0, maxVolume, elapsed / duration);
            yield return null;
        }
    }

    public enum Sound {
        None,
        Jump,
        Death,
        Rebirth,
        Planet,
        Checkpoint,
        Close,
        Combo,
        ComboLoop,
        AverageScore,
        HighScore,
        ShieldOn,
        ShieldOff
    }
    
    [System.Serializable]
    public class SoundSetting {
        public Sound Sound;
        public int LastIndex { get; set; }
        public AudioClip[] Clips;
        public MinMaxFloat VolumeRange = new MinMaxFloat(1f, 1f);
        public MinMaxFloat PitchRange = new MinMaxFloat(1f, 1f);
        public bool IsRandom = true;
    }
}
