using System;
using System.IO;
using System.Linq;
using CalsaLio.Root;
using CalsaLio.Strange;
using Play;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>A fresh run of the game as the host builds it, in its own working folder.</summary>
    public abstract class SceneTest : IDisposable
    {
        private readonly TextWriter console = Console.Out;
        private readonly StringWriter output = new StringWriter();

        /// <summary>What the game logs during the test, a line each.</summary>
        protected string[] logs => output.ToString().Split('\n');

        protected SceneTest()
        {
            Console.SetOut(output);
            EngineHost.Reset();
            Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
            UnityEngine.Random.InitState(7);
            GameScene.RunOn("editor");
            GameScene.Load();
            EngineHost.RunFrame();
        }

        public void Dispose()
        {
            EngineHost.Reset();
            Console.SetOut(console);
        }

        /// <summary>The next run of the game: saved prefs are read again.</summary>
        protected static void Restart()
        {
            EngineHost.Reset();
            GameScene.Load();
            EngineHost.RunFrame();
        }

        protected static T Get<T>() => HContext.GetContext<RootContext>().injectionBinder.GetInstance<T>();

        protected static void Wait(float seconds) => EngineHost.RunFor(seconds);

        protected static void Tap(float wait = 0.5f)
        {
            EngineHost.Tap();
            EngineHost.RunFor(wait);
        }

        protected static void ClearEnemies()
        {
            foreach (var enemy in Object.FindObjectsOfType<Enemy>()) enemy.ForceKill();
        }

        /// <summary>A point halfway to the next planet, moved sideways off the path.</summary>
        protected static Vector3 OnPath(float sideways)
        {
            var from = MapController.Ref.CurrentSlot.Position;
            var to = MapController.Ref.NextSlot.Position;
            var direction = (to - from).normalized;
            return (from + to) / 2 + new Vector3(-direction.y, direction.x) * sideways;
        }

        /// <summary>Jumps into an enemy, twice when a shield takes the first hit.</summary>
        protected static void Die(float wait = 0.3f)
        {
            for (int jump = 0; jump < 2 && !GameController.Ref.IsLost; jump++)
            {
                ClearEnemies();
                Spawn("Prefabs/EnemySmall", OnPath(0));
                Tap(wait);
            }
        }

        protected static Enemy Spawn(string prefab, Vector3 position) =>
            Object.Instantiate(Resources.Load<Enemy>(prefab), position, Quaternion.identity);

        protected static string[] PlayingSounds() =>
            GameObject.Find("Audio sources").GetComponents<AudioSource>().Where(s => s.isPlaying).Select(s => s.clip.name).ToArray();
    }
}
