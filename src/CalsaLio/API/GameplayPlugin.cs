using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CalsaLio.API
{
    /// <summary>
    /// Plays the game's sounds and music on pooled audio sources and keeps the stage it is on.
    /// </summary>
    public class GameplayPlugin
    {
        private readonly List<AudioSource> sfxSources = new List<AudioSource>();
        private GameObject sourcesHolder;
        private AudioSource musicSource;

        public int CurrentStage { get; private set; }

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
            musicSource.Play();
            return musicSource;
        }

        public void SetCurrentStage(int stage)
        {
            CurrentStage = stage;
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
