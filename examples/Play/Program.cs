using System;
using System.Globalization;
using UnityEngine;

namespace Play
{
    /// <summary>
    /// Plays the game headless: builds the scene, then reads one command a line and runs frames.
    /// </summary>
    public static class Program
    {
        /// <summary>The argument --platform editor|device|desktop picks the ads (editor by default).</summary>
        public static void Main(string[] args)
        {
            // Without --platform, or with no value after it, the game runs as in the editor.
            var platformIndex = Array.IndexOf(args, "--platform");
            GameScene.RunOn(platformIndex >= 0 && platformIndex + 1 < args.Length ? args[platformIndex + 1] : "editor");
            GameScene.Load();
            // One frame runs so the scene starts before the first command.
            EngineHost.RunFrame();
            Console.WriteLine("Commands: tap, wait <seconds>, state, click <View> [n], focus on|off, quit");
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
                        // The invariant culture makes "0.5" parse the same in any locale.
                        if (words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                            EngineHost.RunFor(seconds);
                        else
                            Console.WriteLine("usage: wait <seconds>");
                        break;
                    case "click":
                        int n;
                        if (words.Length > 1)
                            Console.WriteLine(GameScene.Click(words[1], words.Length > 2 && int.TryParse(words[2], out n) ? n : 0));
                        else
                            Console.WriteLine("usage: click <View> [n]");
                        EngineHost.RunFrame();
                        break;
                    case "state":
                        Console.WriteLine(GameScene.Describe());
                        break;
                    case "focus":
                        // Anything but "on" takes focus away.
                        EngineHost.Focus(words.Length > 1 && words[1] == "on");
                        EngineHost.RunFrame();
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
