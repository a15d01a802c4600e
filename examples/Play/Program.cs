using System;
using System.Globalization;
using CalsaLio.API;
using UnityEngine;

namespace Play
{
    /// <summary>
    /// Plays the game headless: builds the scene, then reads one command a line and runs frames.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            GameScene.Load();
            EngineHost.RunFrame();
            Console.WriteLine("Commands: tap, wait <seconds>, state, pause, resume, restart, continue, quit");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                switch (words[0])
                {
                    case "tap":
                        EngineHost.Tap();
                        EngineHost.RunFrame();
                        break;
                    case "wait":
                        float seconds;
                        if (words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                            EngineHost.RunFor(seconds);
                        else
                            Console.WriteLine("usage: wait <seconds>");
                        break;
                    case "state":
                        Console.WriteLine(GameScene.Describe());
                        break;
                    case "pause":
                        HApi.Gameplay.GamePause.Dispatch();
                        break;
                    case "resume":
                        HApi.Gameplay.GameResume.Dispatch();
                        break;
                    case "restart":
                        HApi.Gameplay.GameRestart.Dispatch();
                        EngineHost.RunFrame();
                        break;
                    case "continue":
                        HApi.Gameplay.GameContinue.Dispatch();
                        break;
                    case "quit":
                        return;
                    default:
                        Console.WriteLine("unknown command: " + words[0]);
                        break;
                }
            }
        }
    }
}
