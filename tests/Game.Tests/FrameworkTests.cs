/*
 * Checks how the game and the framework talk through the HApi.Gameplay signals. These cover start,
 * pause and resume, loss and continue, restarts, and level changes, plus the audio switches and
 * how they carry over between runs. Record subscribes to signals and appends their short names to
 * sent, so each test can compare the exact order of dispatches that game actions cause.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CalsaLio.API;
using CalsaLio.Audio.API;
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.TopBar;
using CalsaLio.Root;
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>The root context and the game-state signals between the game and the framework.</summary>
    public class FrameworkTests : SceneTest
    {
        /// <summary>
        /// Names of the recorded signals in the order they were dispatched; xUnit gives each test a
        /// new instance, so the list starts empty.
        /// </summary>
        private readonly List<string> sent = new List<string>();

        private void Record(params HSignal[] signals)
        {
            // Strips "Signal" from the type name, so GameStartSignal is recorded as "GameStart".
            // Each loop pass captures its own signal variable.
            foreach (var signal in signals) signal.AddListener(() => sent.Add(signal.GetType().Name.Replace("Signal", "")));
        }

        [Fact]
        public void ATapStartsTheGameAndPauseStopsPlayUntilResume()
        {
            var gameplay = HApi.Gameplay;
            Record(gameplay.GameStart);
            Tap();
            // The first tap dispatches GameStart exactly once.
            Assert.Equal(new[] { "GameStart" }, sent);

            gameplay.GamePause.Dispatch();
            var enemy = Object.FindObjectOfType<Enemy>();
            var position = enemy.Position;
            // While paused, a tap is ignored: the enemy stays where it was and the player stays on
            // planet index 1.
            Tap();
            Assert.True(GameController.Ref.IsPaused);
            Assert.True(enemy.Position == position);
            Assert.Equal(1, MapController.Ref.CurrentSlot.PlanetIndex);

            gameplay.GameResume.Dispatch();
            // Play needs a short time after the resume before the enemy moves again.
            Wait(0.1f);
            Assert.False(GameController.Ref.IsPaused);
            Assert.False(enemy.Position == position);
        }

        [Fact]
        public void ADeathReportsTheLossThenTheEndAfterTheContinueOfferAndContinueBringsThePlayerBackShielded()
        {
            var gameplay = HApi.Gameplay;
            Record(gameplay.GameLost, gameplay.GameEnd);
            Tap(1f);
            // With the path emptied, one small enemy on path 0 meets the player's jump and kills
            // it.
            ClearEnemies();
            Spawn("Prefabs/EnemySmall", OnPath(0));
            Tap(0.3f);
            Assert.Equal(new[] { "GameLost" }, sent);
            // GameEnd follows only once the continue offer is skipped.
            Get<CalsaLio.GameplayUI.Continue.ContinueModel>().Skip();
            Assert.Equal(new[] { "GameLost", "GameEnd" }, sent);

            // Continuing revives the player at the origin with one shield and steps the map back,
            // so current and next planets are 0 and 1.
            gameplay.GameContinue.Dispatch();
            Wait(0.1f);
            Assert.False(GameController.Ref.IsLost);
            Assert.True(Player.Ref.gameObject.activeSelf);
            Assert.Equal(1, Player.Ref.ShieldCount);
            Assert.Equal(0, MapController.Ref.CurrentSlot.PlanetIndex);
            Assert.Equal(1, MapController.Ref.NextSlot.PlanetIndex);
            Assert.True(Player.Ref.transform.position == Vector3.zero);
        }

        [Fact]
        public void RestartGivesAFreshMapAndPlayerUnderTheSameRootContext()
        {
            var root = HContext.GetContext<RootContext>();
            var player = Player.Ref;
            // Three full start-and-restart cycles come first, so what follows checks state after
            // repeated restarts.
            for (int restart = 0; restart < 3; restart++)
            {
                Tap();
                HApi.Gameplay.GameRestart.Dispatch();
                EngineHost.RunFrame();
            }
            Record(HApi.Gameplay.GameStart);
            Tap();
            Assert.Equal(new[] { "GameStart" }, sent);
            HApi.Gameplay.GameRestart.Dispatch();
            EngineHost.RunFrame();

            // The old player is destroyed and a new one exists, while the root context and its
            // single view are kept.
            Assert.False(player);
            Assert.True(Player.Ref);
            Assert.Equal(0, GameController.Ref.Score);
            Assert.False(GameController.Ref.IsGameStarted);
            Assert.Equal(0, MapController.Ref.CurrentSlot.PlanetIndex);
            Assert.Same(root, HContext.GetContext<RootContext>());
            Assert.Single(Object.FindObjectsOfType<RootContextView>());
        }

        [Fact]
        public void ACheckpointEndsOneLevelAndBeginsTheNextAndEachEventCarriesItsGalaxy()
        {
            var level = Object.FindObjectOfType<LevelView>().GetComponent<Text>();
            Assert.Equal("LEVEL 1", level.text);
            Record(HApi.Gameplay.EndLevel, HApi.Gameplay.NewLevel);
            // Five jumps, each with the path cleared, reach a checkpoint that ends level 1 and
            // starts level 2.
            for (int jump = 0; jump < 5; jump++)
            {
                ClearEnemies();
                Tap(1.2f);
            }

            Assert.Equal(new[] { "EndLevel", "NewLevel" }, sent);
            Assert.Equal("LEVEL 2", level.text);
            HApi.Gameplay.GameRestart.Dispatch();
            Wait(0.1f);
            // The LevelView is looked up again after the restart instead of reusing the old label.
            Assert.Equal("LEVEL 1", Object.FindObjectOfType<LevelView>().GetComponent<Text>().text);
            Tap();
            // Keeps level events and game_start, each reduced to its name and its level= pair. The
            // game_start after the restart carries level 1 again.
            var levels = File.ReadAllLines("Analytics.log").Where(l => l.Contains("_level ") || l.StartsWith("game_start "))
                .Select(l => l.Split(' ')[0] + " " + l.Split(' ').Single(p => p.StartsWith("level=")));
            Assert.Equal(new[] { "game_start level=1", "end_level level=1", "new_level level=2", "game_start level=1" }, levels);
        }

        [Fact]
        public void TheSoundAndMusicSwitchesSilenceTheGameAndAreKeptForTheNextRun()
        {
            // With effects off, effect sounds still play but muted; music is left out of that
            // check.
            Get<IAudioSettingsModel>().SwitchSfx(false, true);
            Get<IAudioPlayerModel>().PlaySfx(SfxType.Tap);
            Tap(0.1f);
            var sources = GameObject.Find("Audio sources").GetComponents<AudioSource>();
            Assert.All(sources.Where(s => s.isPlaying && s.clip.name != "music"), s => Assert.True(s.mute));
            Assert.Contains(sources, s => s.isPlaying && s.clip.name == "tap");

            Get<IAudioSettingsModel>().SwitchMusic(false, true);
            // The music switch and the effects setting both survive the restart.
            Restart();

            var music = GameObject.Find("Audio sources").GetComponents<AudioSource>().Single(s => s.clip.name == "music");
            Assert.True(music.mute);
            Assert.False(Get<IAudioSettingsModel>().SfxEnabled);
            // Turning music back on unmutes the same playing source straight away.
            Get<IAudioSettingsModel>().SwitchMusic(true, false);
            Assert.False(music.mute);
        }
    }
}
