/*
 * Tests rules that need no scene: orbit path geometry, the difficulty speed ramp, galaxy config
 * lookup, and AudioManager clip choice. Assets are built with CreateInstance and filled from JSON,
 * and EngineHost is reset before and after each test. The assembly attribute turns off parallel
 * runs for the whole test assembly, so no two tests use the shared engine state at once.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>The game's rules that need no scene.</summary>
    public class GameRulesTests : IDisposable
    {
        /// <summary>
        /// Resetting on construction and on Dispose makes each test start and leave with a fresh
        /// engine state.
        /// </summary>
        public GameRulesTests() => EngineHost.Reset();

        public void Dispose() => EngineHost.Reset();

        /// <summary>
        /// Fields missing from the JSON keep their default values.
        /// </summary>
        private static T Asset<T>(string json) where T : ScriptableObject
        {
            var asset = ScriptableObject.CreateInstance<T>();
            JsonUtility.FromJsonOverwrite(json, asset);
            return asset;
        }

        [Fact]
        public void OrbitPathSpacesGroupsEvenlyAndCentresEnemiesOnTheirGroup()
        {
            var path = Asset<OrbitPath>("{\"_enemyGroups\":[3,1],\"_enemyDistance\":0.1}");

            var offsets = path.CalcEnemyOffsets();

            // Groups [3,1] split the lap into two starts, 0 and 0.5. The group of three is centred
            // on 0 at spacing 0.1, giving −0.1, 0 and 0.1, and the single enemy sits at 0.5.
            Assert.Equal(new[] { -0.1f, 0f, 0.1f, 0.5f }, offsets.Select(o => (float)Math.Round(o, 4)));
        }

        [Fact]
        public void OrbitPathStartsUpAndTurnsCounterClockwiseWithItsSineWave()
        {
            var circle = Asset<OrbitPath>("{\"_radius\":2,\"_sinWidth\":0}");
            var wavy = Asset<OrbitPath>("{\"_radius\":2,\"_sinWidth\":0.5,\"_sinLength\":1}");

            // Radius 2 starts at the top (0, 2). A quarter lap later it is at (−2, 0), which is a
            // counter-clockwise turn.
            Assert.True(circle.GetPositionOffset(0) == new Vector2(0, 2));
            Assert.True(circle.GetPositionOffset(0.25f) == new Vector2(-2, 0));
            // A quarter lap is the top of one sine wave: the radius grows by the sine width.
            Assert.True(wavy.GetPositionOffset(0.25f) == new Vector2(-2.5f, 0));
        }

        [Fact]
        public void DifficultyRampsEnemySpeedBetweenTheSlowAndFastGalaxies()
        {
            var config = Asset<DifficultyConfig>("{\"_maxSpeedMultiplier\":3,\"_lastSlowGalaxy\":5,\"_lastFastGalaxy\":15}");

            // The multiplier is 1 up to galaxy 5 and 3 from galaxy 15 on. Galaxy 10 lies halfway
            // between, giving 1 + (3 − 1) × 0.5 = 2.
            Assert.Equal(1f, config.GetSpeedMultiplier(2));
            Assert.Equal(2f, config.GetSpeedMultiplier(10));
            Assert.Equal(3f, config.GetSpeedMultiplier(40));
        }

        [Fact]
        public void GalaxiesPastTheConfiguredListUseTheDefaultSetting()
        {
            var config = Asset<GalaxiesConfig>(
                "{\"_settings\":[{\"PlanetCount\":3}],\"_defaultSetting\":{\"PlanetCount\":7,\"CustomFolder\":\"Extra\"}}");

            // Index 0 is in the list and gives 3. Index 5 is past its end, so the default with 7
            // planets is used.
            Assert.Equal(3, config.GetConfig(0).PlanetCount);
            Assert.Equal(7, config.GetConfig(5).PlanetCount);
            Assert.Equal(new[] { "Extra", null }, config.CustomFolderNames.Select(n => n == string.Empty ? null : n));
        }

        [Fact]
        public void AudioManagerNeverRepeatsARandomClipAndCyclesOrderedClips()
        {
            var clips = Enumerable.Range(0, 3).Select(i => AudioClip.Create("clip" + i, 44100, 1, 44100, false)).ToArray();
            var holder = new GameObject("Audio");
            // The object stays inactive while _sounds is set, so the component's Awake runs only
            // on activation and sees the list.
            holder.SetActive(false);
            var manager = holder.AddComponent<AudioManager>();
            Play.Serialized.Set(manager, "_sounds", new[]
            {
                new AudioManager.SoundSetting { Sound = AudioManager.Sound.Jump, Clips = clips, IsRandom = true },
                new AudioManager.SoundSetting { Sound = AudioManager.Sound.Combo, Clips = clips, IsRandom = false },
            });
            holder.SetActive(true);

            var random = Enumerable.Range(0, 30).Select(_ => manager.PlaySound(AudioManager.Sound.Jump).clip).ToArray();
            var ordered = Enumerable.Range(0, 4).Select(_ => manager.PlaySound(AudioManager.Sound.Combo).clip).ToArray();

            // None of the 30 random draws repeats the clip just before it.
            Assert.All(random.Zip(random.Skip(1), (a, b) => a != b), Assert.True);
            // Every play draws: the first clip does not come back after each other one.
            Assert.Contains(random.Zip(random.Skip(1)), pair => pair.First != clips[0] && pair.Second != clips[0]);
            // The ordered sound starts at clips[1] and wraps around after clips[2].
            Assert.Equal(new[] { clips[1], clips[2], clips[0], clips[1] }.AsEnumerable(), ordered);
        }
    }
}
