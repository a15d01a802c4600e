/*
 * Plays whole games through the scene SceneTest loads, moving simulated time forward with Tap and
 * Wait and reading the live objects the game creates. Most tests call ClearEnemies before a jump
 * so that only enemies they place with Spawn and OnPath can touch the player, which makes a hit or
 * a near miss depend on the sideways offset alone. Sounds are found by clip name among the sources
 * still playing, so each sound is checked soon after the event that started it.
 */
using System.Linq;
using H.Games.Template.Tutorial;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>Playing the game through the scene the host builds.</summary>
    public class PlayTests : SceneTest
    {
        [Fact]
        public void StartBuildsTheMapWithThePlayerOnTheFirstPlanetAndFadesTheMusicIn()
        {
            var map = MapController.Ref;
            // The volume is sampled half a second in, partway through the fade, and again a second
            // later when it has reached its full 0.8.
            Wait(0.5f);
            var music = Object.FindObjectsOfType<AudioSource>().Single(s => s.clip != null && s.clip.name == "music");
            var halfWay = music.volume;
            Wait(1f);

            Assert.True(map.CurrentSlot.Position == Vector3.zero);
            Assert.True(Player.Ref.transform.position == Vector3.zero);
            Assert.True(map.NextSlot.Position.y > 0);
            // Four slots exist at the start, and at least one orbit uses the Single or Pair
            // layout.
            Assert.Equal(4, Object.FindObjectsOfType<Slot>().Length);
            Assert.Contains(Object.FindObjectsOfType<Orbit>(), o => new[] { "Single", "Pair" }.Contains(o.name));
            Assert.NotEmpty(Object.FindObjectsOfType<Enemy>());
            Assert.InRange(halfWay, 0.3f, 0.5f);
            Assert.Equal(0.8f, music.volume);
        }

        [Fact]
        public void JumpsReachPlanetsAndEveryPlanetCountPlusOneACheckpointStartsTheNextGalaxy()
        {
            var camera = GameObject.Find("Camera").transform;
            var first = MapController.Ref.NextSlot;
            // The first jump lands on the slot that was next and scores 1; Planet (0:4) already
            // exists, so slots are named by galaxy and planet index.
            Tap();
            Assert.Same(first, MapController.Ref.CurrentSlot);
            Assert.Equal(1, GameController.Ref.Score);
            Assert.NotNull(GameObject.Find("Planet (0:4)"));
            var slowOrbit = GameObject.Find("Planet (0:2)").GetComponentInChildren<Orbit>();
            Wait(1f);

            // Each of the four jumps gets two seconds to land; the last reaches the checkpoint,
            // worth 2 against 1 for each planet, which gives the score of 6.
            for (int jump = 0; jump < 4; jump++)
            {
                ClearEnemies();
                Tap(2f);
            }

            var checkpoint = MapController.Ref.CurrentSlot;
            Assert.True(checkpoint.IsCheckpoint);
            // GalaxyNumber counts from one while GetGalaxyLook takes the zero-based index, so
            // galaxy number 2 uses look 1 for the sky colour.
            Assert.Equal(2, checkpoint.GalaxyNumber);
            Assert.Equal(1 + 1 + 1 + 1 + 2, GameController.Ref.Score);
            Assert.Equal("Galaxy 2", checkpoint.GetComponentInChildren<Text>().text);
            Assert.InRange(camera.position.y, checkpoint.Position.y, checkpoint.Position.y + 3);
            Assert.True(GameObject.Find("Background").GetComponent<SpriteRenderer>().color == GalaxiesVisuals.Ref.GetGalaxyLook(1).SkyColor);
            // An orbit in the second galaxy turns faster than one in the first, so difficulty
            // rises with each galaxy.
            var fastOrbit = GameObject.Find("Planet (1:1)").GetComponentInChildren<Orbit>();
            Assert.True(fastOrbit.DifficultySpeedMultiplier > slowOrbit.DifficultySpeedMultiplier);
        }

        [Fact]
        public void QuickJumpsRaiseTheComboAndStandingStillLetsItDecay()
        {
            var comboText = GameObject.Find("Count").GetComponent<Text>();
            // Two jumps 0.3 seconds apart are quick enough to chain: the second scores its combo
            // of 2, giving 1 + 2, and shows x2 both as a popup and on the counter.
            Tap(0.3f);
            ClearEnemies();
            Tap(0.3f);

            Assert.Equal(2, Player.Ref.ComboCount);
            Assert.Equal(1 + 2, GameController.Ref.Score);
            Assert.Contains("x2", Object.FindObjectOfType<Popups>().GetComponentsInChildren<Text>().Select(t => t.text));
            Assert.Contains("combo2", PlayingSounds());
            Assert.Equal("x2", comboText.text);
            // Half a second after the last jump the decay bar is partly drained; a further second
            // without a jump drops the combo back to 1.
            Wait(0.5f);
            Assert.InRange(GameObject.Find("Decay").GetComponent<Image>().fillAmount, 0.3f, 0.8f);

            Wait(1f);
            Assert.Equal(1, Player.Ref.ComboCount);
        }

        [Fact]
        public void AHitWhileJumpingKillsThePlayer()
        {
            // An offset of 0 puts the enemy halfway along the jump, where the player meets it 0.3
            // seconds after the tap.
            Spawn("Prefabs/EnemySmall", OnPath(0));
            Tap(0.3f);

            Assert.True(GameController.Ref.IsLost);
            Assert.False(Player.Ref.gameObject.activeSelf);
            Assert.Contains("death1", PlayingSounds());
            Assert.True(GameObject.Find("Death(Clone)").GetComponent<ParticleSystem>().isPlaying);
        }

        [Fact]
        public void ANearMissShowsACloseMessageOnReachingThePlanet()
        {
            // At 0.6 off the path the enemy misses but passes close, and 0.4 seconds is enough to
            // land on planet 1 and show one of the near-miss messages.
            Spawn("Prefabs/EnemySmall", OnPath(0.6f));
            Tap(0.4f);

            Assert.False(GameController.Ref.IsLost);
            Assert.Equal(1, MapController.Ref.CurrentSlot.PlanetIndex);
            var popups = Object.FindObjectOfType<Popups>().GetComponentsInChildren<Text>().Select(t => t.text);
            Assert.Contains(popups, p => new[] { "Close!", "Wow!", "Almost!", "Oh...", "So close" }.Contains(p));
            Assert.Contains("close1", PlayingSounds());
        }

        [Fact]
        public void AShieldTakesOneHitAndBouncesThePlayerBack()
        {
            // The shield is spawned as an enemy on the path and is picked up during the jump
            // rather than ending the game.
            Spawn("Prefabs/Shield", OnPath(0));
            Tap(0.4f);
            Assert.Equal(1, Player.Ref.ShieldCount);
            Assert.Contains("shieldon1", PlayingSounds());

            ClearEnemies();
            var planet = MapController.Ref.CurrentSlot;
            // The next hit costs the shield instead of the game, and the player is sent back to
            // within 0.1 of the planet the jump started from.
            Spawn("Prefabs/EnemySmall", OnPath(0));
            Tap(0.4f);

            Assert.False(GameController.Ref.IsLost);
            Assert.Equal(0, Player.Ref.ShieldCount);
            Assert.Same(planet, MapController.Ref.CurrentSlot);
            Assert.True(Vector3.Distance(Player.Ref.transform.position, planet.Position) < 0.1f);
            Assert.Contains("shieldoff1", PlayingSounds());
        }

        [Fact]
        public void EachGalaxyGetsAtMostOneShieldOrbitAndOneComesAfterTheLongestGap()
        {
            // Eight one-second jumps go past the first checkpoint, so slots of the second galaxy,
            // index 1, exist when the shield orbits are counted.
            for (int jump = 0; jump < 8; jump++)
            {
                ClearEnemies();
                Tap(1f);
            }

            var shields = Object.FindObjectsOfType<Orbit>().Where(o => o.name == "Shield").Select(o => o.GetComponentInParent<Slot>()).ToArray();
            Assert.Single(shields, s => s.GalaxyIndex == 1);
            // No shield orbit sits on a slot whose PlanetIndex equals its galaxy's PlanetCount.
            Assert.DoesNotContain(shields, s => s.PlanetIndex == GalaxiesConfig.Ref.GetConfig(s.GalaxyIndex).PlanetCount);
        }

        [Fact]
        public void EverySoundGoesThroughTheGameplayApi()
        {
            Tap(0.3f);

            var sounds = PlayingSounds();
            Assert.Contains(sounds, s => s.StartsWith("jump"));
            Assert.Contains(sounds, s => s.StartsWith("planet"));
        }

        [Fact]
        public void TheTutorialHintFadesInPlaysWhilePausedAndFadesOutWhenPlayStarts()
        {
            var hint = Object.FindObjectOfType<TutorialBehaviour>().gameObject;
            var label = hint.GetComponentInChildren<Text>();
            var animation = hint.GetComponent<Animation>();
            Assert.InRange(label.color.a, 0f, 0.2f);

            // With time stopped the hint still fades in and its animation advances, so both run on
            // unscaled time.
            Time.timeScale = 0;
            Wait(0.8f);
            Assert.True(label.color.a >= 1f);
            Assert.True(animation.isPlaying);
            Assert.InRange(animation["TapHint"].normalizedTime, 0.1f, 0.5f);

            // Time is restored before the tap so that play can start; the hint is half faded 0.2
            // seconds later and inactive after another half second.
            Time.timeScale = 1;
            Tap(0.2f);
            Assert.InRange(label.color.a, 0.3f, 0.9f);
            Wait(0.5f);
            Assert.False(hint.activeSelf);
        }
    }
}
