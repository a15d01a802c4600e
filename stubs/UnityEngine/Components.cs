// Stand-in for the Unity engine (not Unity's code): logging, the application, and the engine
// components the game uses. Nothing is drawn or heard: renderers, particles, sounds and
// animations keep their values and play state for the code that reads them.
using System;
using System.Collections.Generic;
using System.Net;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogException(Exception exception) => Write(LogType.Exception, exception);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));

        private static void Write(LogType type, object message)
        {
            var text = message?.ToString() ?? "Null";
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum RuntimePlatform { LinuxEditor = 16, LinuxPlayer = 13, Android = 11, IPhonePlayer = 8, WindowsEditor = 7 }

    public static class Application
    {
        /// <summary>
        /// Always true here; Unity gives false in the editor outside play mode.
        /// </summary>
        public static bool isPlaying => true;
        public static bool isEditor { get; set; } = true;
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxEditor;
        public static string identifier { get; set; } = "com.example.game";
        /// <summary>
        /// The working directory here, where Unity gives a data folder of the application's own.
        /// </summary>
        public static string persistentDataPath => System.IO.Directory.GetCurrentDirectory();

        /// <summary>
        /// Any available network interface counts as local network, so the carrier value that Unity
        /// can report on mobile never comes back here.
        /// </summary>
        public static NetworkReachability internetReachability => System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable()
            ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

        /// <summary>
        /// Only logs the URL; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);

        /// <summary>
        /// Only logs; Unity closes the player, though in the editor it also does nothing.
        /// </summary>
        public static void Quit() => Debug.Log("Application.Quit");
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed portrait size rather than the window's, and the safe area below is the whole
        /// screen.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
        public static Rect safeArea => new Rect(0, 0, width, height);
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public class WWW
    {
        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>Takes the size of a PNG image; nothing else of it is kept.</summary>
        public bool LoadImage(byte[] data)
        {
            // Only PNG data is accepted, where Unity's LoadImage also takes JPG data.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }
    }

    public sealed class Font : Object
    {
        public Font(string name)
        {
            this.name = name;
        }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public float pixelsPerUnit { get; private set; }

        /// <summary>
        /// The pivot argument is dropped, while Unity keeps it on the sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f) =>
            new Sprite { texture = texture, rect = rect, pixelsPerUnit = pixelsPerUnit };
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public sealed class CanvasGroup : Behaviour { }

    public sealed class ParticleSystem : Component
    {
        private bool playing;
        private Vector3 shapeScale = Vector3.one;
        private float rateOverTime = 10f;
        private float rateOverDistance;

        public bool isPlaying => playing;
        public void Play() => playing = true;
        /// <summary>
        /// withChildren is ignored and child systems never start, while Unity's Play also starts
        /// the child systems unless withChildren is false.
        /// </summary>
        public void Play(bool withChildren) => playing = true;
        public void Stop() => playing = false;
        /// <summary>
        /// Does nothing here; Unity removes the particles that are alive.
        /// </summary>
        public void Clear() { }
        public ShapeModule shape => new ShapeModule(this);
        public EmissionModule emission => new EmissionModule(this);

        /// <summary>Like Unity's modules, a copy writes through to its particle system.</summary>
        public struct ShapeModule
        {
            private readonly ParticleSystem system;
            internal ShapeModule(ParticleSystem system) { this.system = system; }

            public Vector3 scale
            {
                get { return system.shapeScale; }
                set { system.shapeScale = value; }
            }
        }

        public struct EmissionModule
        {
            private readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }

            public float rateOverTimeMultiplier
            {
                get { return system.rateOverTime; }
                set { system.rateOverTime = value; }
            }

            public float rateOverDistanceMultiplier
            {
                get { return system.rateOverDistance; }
                set { system.rateOverDistance = value; }
            }
        }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    /// <summary>Plays in unscaled time: a clip that doesn't loop stops playing once its length has passed.</summary>
    public sealed class AudioSource : Behaviour
    {
        private float startTime;
        private bool playing;

        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;

        /// <summary>
        /// Pitch doesn't change how long a clip plays here, while in Unity a higher pitch ends the
        /// clip sooner.
        /// </summary>
        public bool isPlaying => playing && clip != null && (loop || Time.unscaledTime - startTime < clip.length);

        public void Play()
        {
            playing = true;
            startTime = Time.unscaledTime;
        }

        public void Stop() => playing = false;
    }

    public sealed class AnimationClip : Object
    {
        public AnimationClip(string name, float length, WrapMode wrapMode)
        {
            this.name = name;
            this.length = length;
            this.wrapMode = wrapMode;
        }

        public float length { get; private set; }
        public WrapMode wrapMode { get; set; }
    }

    public sealed class AnimationState
    {
        internal AnimationClip clip;
        public float time;
        public float speed = 1f;
        public WrapMode wrapMode => clip.wrapMode;
        public float length => clip.length;

        public float normalizedTime
        {
            get { return clip.length > 0 ? time / clip.length : 0; }
            set { time = value * clip.length; }
        }
    }

    /// <summary>Its clip's time is set by the code that steps it; a clip that doesn't loop ends at its length.</summary>
    public sealed class Animation : Behaviour
    {
        [NonSerialized] private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        private bool playing;

        public AnimationClip clip;

        public bool isPlaying => playing && clip != null && (clip.wrapMode == WrapMode.Loop || this[clip.name].time < clip.length);

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out var state) && clip != null && clip.name == name)
                    states[name] = state = new AnimationState { clip = clip };
                return state;
            }
        }

        public bool Play()
        {
            if (clip == null) return false;
            this[clip.name].time = 0;
            playing = true;
            return true;
        }

        public void Stop() => playing = false;
    }
}
