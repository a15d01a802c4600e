using System.Collections.Generic;
using System.Linq;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Core.Signals;
using CalsaLio.Score;
using CalsaLio.Statistics.API;
using UnityEngine;

namespace CalsaLio.API
{
    /// <summary>
    /// The game's side of the framework: the game-state signals, the statistics and the score,
    /// given by the root context, and the game's sounds and music, played on pooled audio sources
    /// that follow the audio switches.
    /// </summary>
    public class GameplayPlugin
    {
        private readonly List<AudioSource> sfxSources = new List<AudioSource>();
        private GameObject sourcesHolder;
        private AudioSource musicSource;
        private bool musicEnabled = true;
        private bool sfxEnabled = true;

        [Inject] public GameStartSignal GameStart { get; set; }
        [Inject] public GamePauseSignal GamePause { get; set; }
        [Inject] public GameResumeSignal GameResume { get; set; }
        [Inject] public GameRestartSignal GameRestart { get; set; }
        [Inject] public GameContinueSignal GameContinue { get; set; }
        [Inject] public GameLostSignal GameLost { get; set; }
        [Inject] public GameEndSignal GameEnd { get; set; }
        [Inject] public NewLevelSignal NewLevel { get; set; }
        [Inject] public EndLevelSignal EndLevel { get; set; }
        [Inject] public CurrentLevelSignal CurrentLevel { get; set; }
        [Inject] public ShowCustomAdSignal ShowCustomAd { get; set; }
        [Inject] private ISessionStatistics SessionStatistics { get; set; }
        [Inject] private ILifetimeStatistics LifetimeStatistics { get; set; }
        [Inject] private IScoreModel ScoreModel { get; set; }

        /// <summary>
        /// Plays the clip on a free source; a null clip gives a free source for the caller to set up.
        /// </summary>
        public AudioSource PlaySfx(AudioClip clip)
        {
            var source = sfxSources.FirstOrDefault(s => s && !s.isPlaying) ?? CreateSource();
            source.clip = clip;
            source.loop = false;
            source.volume = 1f;
            source.pitch = 1f;
            source.mute = !sfxEnabled;
            if (clip != null)
            {
                source.Play();
            }

            return source;
        }

        public AudioSource PlayMusic(AudioClip clip)
        {
            if (!musicSource)
            {
                musicSource = Holder.AddComponent<AudioSource>();
            }

            musicSource.clip = clip;
            musicSource.loop = true;
            musicSource.mute = !musicEnabled;
            musicSource.Play();
            return musicSource;
        }

        public void SetMusicEnabled(bool isEnabled)
        {
            musicEnabled = isEnabled;
            if (musicSource)
            {
                musicSource.mute = !isEnabled;
            }
        }

        public void SetSfxEnabled(bool isEnabled)
        {
            sfxEnabled = isEnabled;
            foreach (var source in sfxSources.Where(s => s))
            {
                source.mute = !isEnabled;
            }
        }

        public void SetCurrentStage(int stage)
        {
            SessionStatistics.CurrentStage = stage;
        }

        public void SetScore(int score)
        {
            ScoreModel.SetScore(score);
        }

        public void CountTap()
        {
            LifetimeStatistics.TapsCount += 1;
        }

        /// <summary>
        /// The sources outlive scene loads, so music goes on across a restart.
        /// </summary>
        private GameObject Holder
        {
            get
            {
                if (!sourcesHolder)
                {
                    sourcesHolder = new GameObject("Audio sources");
                    Object.DontDestroyOnLoad(sourcesHolder);
                    sfxSources.Clear();
                }

                return sourcesHolder;
            }
        }

        private AudioSource CreateSource()
        {
            var source = Holder.AddComponent<AudioSource>();
            sfxSources.Add(source);
            return source;
        }
    }
}
