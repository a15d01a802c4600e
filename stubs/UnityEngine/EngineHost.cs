// Stand-in for the Unity engine (not Unity's code): the scene, the lifecycle messages, the frame
// loop, Time, Input and SceneManager. EngineHost is the host-facing part that Unity itself would
// be: it runs frames of fixed length and takes the host's input, prefabs and scene builder.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        private static Action sceneBuilder;
        private static bool sceneLoadPending;
        private static bool tapPending;

        /// <summary>Length of one frame in seconds; the fixed step is the same.</summary>
        public static float FrameLength { get; set; } = 1f / 60f;

        /// <summary>Builds the scene again when the game loads a scene.</summary>
        public static void SetSceneBuilder(Action build) => sceneBuilder = build;

        /// <summary>A touch that begins on the next frame.</summary>
        public static void Tap() => tapPending = true;

        /// <summary>The application gains or loses the focus, as when the player switches apps.</summary>
        public static void Focus(bool hasFocus) => Scene.Broadcast("OnApplicationFocus", hasFocus);

        /// <summary>Makes a built object tree a prefab asset, loadable under the resource path.</summary>
        public static GameObject MakePrefab(string path, GameObject root)
        {
            Scene.MakeAsset(root);
            root.SetActive(true);
            Resources.Register(path, root);
            return root;
        }

        public static void RegisterResource(string path, Object asset) => Resources.Register(path, asset);

        public static void RunFor(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameLength - 1e-4));
            for (int i = 0; i < frames; i++) RunFrame();
        }

        public static void RunFrame()
        {
            Time.BeginFrame(FrameLength);
            Input.pressFrame = tapPending ? Time.frameCount : Input.pressFrame;
            tapPending = false;

            Scene.RunStarts();
            // fixedDeltaTime is set to the frame length on every frame, so a value the game sets
            // lasts only until the next frame, unlike Unity, which keeps it; as a result one fixed
            // step runs per frame at time scale 1, and at time scale 0.5 the accumulator reaches
            // one step only every second frame.
            Time.fixedDeltaTime = FrameLength;
            Time.fixedAccumulator += Time.deltaTime;
            while (Time.fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                Time.fixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixedStep = true;
                Scene.Broadcast("FixedUpdate");
                Physics2D.Step();
                Time.inFixedStep = false;
            }
            Scene.RunStarts();
            Scene.Broadcast("Update");
            Coroutines.Resume(false);
            Scene.Broadcast("LateUpdate");
            Coroutines.Resume(true);
            Scene.ProcessDestroys();
            if (sceneLoadPending)
            {
                sceneLoadPending = false;
                Scene.Clear(false);
                sceneBuilder?.Invoke();
            }
        }

        internal static void LoadScene() => sceneLoadPending = true;

        /// <summary>Ends the run: every object is destroyed, time starts again and saved prefs are read anew.</summary>
        public static void Reset()
        {
            Scene.Clear(true);
            Coroutines.Clear();
            Physics2D.Clear();
            Time.Reset();
            PlayerPrefs.Unload();
            sceneLoadPending = tapPending = false;
        }
    }

    public static class Time
    {
        private static float frameDelta;
        internal static float fixedAccumulator;
        internal static bool inFixedStep;

        /// <summary>
        /// Inside FixedUpdate this still gives the frame's time, while Unity gives the fixed-step
        /// time there.
        /// </summary>
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }
        public static float deltaTime => inFixedStep ? fixedDeltaTime : frameDelta;

        internal static void BeginFrame(float length)
        {
            frameCount++;
            unscaledDeltaTime = length;
            unscaledTime += length;
            frameDelta = length * timeScale;
            time += frameDelta;
        }

        internal static void Reset()
        {
            time = unscaledTime = unscaledDeltaTime = frameDelta = fixedAccumulator = 0;
            timeScale = 1f;
        }
    }

    public static class Input
    {
        internal static int pressFrame = -1;

        /// <summary>
        /// Only button 0, and only a tap from EngineHost.Tap, reads as pressed, and only on that
        /// one frame; Unity reports each mouse button.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && pressFrame == Time.frameCount;
    }

    /// <summary>The objects of the running scene and the messages Unity sends them by name.</summary>
    internal static class Scene
    {
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
        private static readonly HashSet<int> awake = new HashSet<int>();
        private static readonly HashSet<int> started = new HashSet<int>();
        private static readonly HashSet<int> enabled = new HashSet<int>();

        public static void Register(GameObject gameObject) => objects.Add(gameObject);

        public static GameObject[] Snapshot() => objects.Where(o => !o.destroyed).ToArray();

        public static void MakeAsset(GameObject root)
        {
            root.isAsset = true;
            objects.Remove(root);
            foreach (Transform child in root.transform) MakeAsset(child.gameObject);
        }

        public static bool IsAwake(Behaviour behaviour) => !(behaviour is MonoBehaviour) || awake.Contains(behaviour.GetInstanceID());

        /// <summary>Awake and OnEnable for a component of an active object.</summary>
        public static void Wake(Component component)
        {
            if (component is MonoBehaviour && awake.Add(component.GetInstanceID())) Send(component, "Awake");
            if (component is Behaviour behaviour && behaviour.enabled && !component.destroyed && component.gameObject.activeInHierarchy)
                Enable(behaviour);
        }

        /// <summary>OnEnable and OnDisable come in turns, once each, however the object got there.</summary>
        public static void Enable(Behaviour behaviour)
        {
            if (enabled.Add(behaviour.GetInstanceID())) Send(behaviour, "OnEnable");
        }

        public static void Disable(Behaviour behaviour)
        {
            if (enabled.Remove(behaviour.GetInstanceID())) Send(behaviour, "OnDisable");
        }

        public static void OnActiveInHierarchyChanged(GameObject gameObject, bool nowActive)
        {
            if (gameObject.isAsset) return;
            if (nowActive)
            {
                foreach (var component in gameObject.components.ToArray())
                    if (gameObject.activeInHierarchy && !component.destroyed) Wake(component);
            }
            else
            {
                foreach (var component in gameObject.components.ToArray())
                    if (component is Behaviour behaviour) Disable(behaviour);
                Coroutines.StopAllOn(gameObject);
            }
            foreach (var child in gameObject.transform.children.ToArray())
                if (child.gameObject.activeSelf) OnActiveInHierarchyChanged(child.gameObject, nowActive);
        }

        public static void RunStarts()
        {
            foreach (var behaviour in ActiveBehaviours())
                if (awake.Contains(behaviour.GetInstanceID()) && started.Add(behaviour.GetInstanceID())) Send(behaviour, "Start");
        }

        public static void Broadcast(string message, object argument = null)
        {
            foreach (var behaviour in ActiveBehaviours())
                if (started.Contains(behaviour.GetInstanceID()) && behaviour.isActiveAndEnabled && !behaviour.destroyed)
                    Send(behaviour, message, argument);
        }

        private static IEnumerable<MonoBehaviour> ActiveBehaviours() =>
            Snapshot().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray())
                .Where(b => b.enabled).ToArray();

        /// <summary>Calls the method of that name declared nearest to the object's own class; exceptions are logged.</summary>
        public static void Send(Component target, string message, object argument = null)
        {
            var method = FindMethod(target.GetType(), message, argument == null ? 0 : 1);
            if (method == null) return;
            try
            {
                method.Invoke(target, argument == null ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        /// <summary>Sends a message to every behaviour on the object, as SendMessage does.</summary>
        public static void SendToObject(GameObject gameObject, string message, object argument)
        {
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
                if (behaviour.isActiveAndEnabled && !behaviour.destroyed) Send(behaviour, message, argument);
        }

        private static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            var key = new KeyValuePair<Type, string>(type, name);
            if (methods.TryGetValue(key, out var found)) return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(flags).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
                if (found != null) break;
            }
            return methods[key] = found;
        }

        public static void ScheduleDestroy(Object obj, float time) => pendingDestroys.Add(new KeyValuePair<Object, float>(obj, time));

        public static void ProcessDestroys()
        {
            var due = pendingDestroys.Where(p => p.Value <= Time.time).ToArray();
            pendingDestroys.RemoveAll(p => p.Value <= Time.time);
            foreach (var pair in due) DestroyNow(pair.Key);
        }

        public static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject gameObject)
            {
                if (gameObject.activeInHierarchy) OnActiveInHierarchyChanged(gameObject, false);
                DestroyTree(gameObject);
                gameObject.transform.parentRef?.children.Remove(gameObject.transform);
                gameObject.transform.parentRef = null;
            }
            else if (obj is Component component)
            {
                if (component is Transform) return;
                if (component is Behaviour behaviour) Disable(behaviour);
                if (component is MonoBehaviour monoBehaviour) Coroutines.StopAll(monoBehaviour);
                if (awake.Contains(component.GetInstanceID())) Send(component, "OnDestroy");
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
            else obj.destroyed = true;
        }

        private static void DestroyTree(GameObject gameObject)
        {
            foreach (var child in gameObject.transform.children.ToArray()) DestroyTree(child.gameObject);
            foreach (var component in gameObject.components.ToArray())
            {
                if (awake.Contains(component.GetInstanceID())) Send(component, "OnDestroy");
                component.destroyed = true;
            }
            gameObject.destroyed = true;
            objects.Remove(gameObject);
        }

        /// <summary>Destroys the scene's root objects, all of them or those not kept on load.</summary>
        public static void Clear(bool all)
        {
            foreach (var root in Snapshot().Where(o => o.transform.parent == null && (all || !o.keptOnLoad)))
                DestroyNow(root);
            pendingDestroys.RemoveAll(p => Object.IsNull(p.Key));
            if (all) pendingDestroys.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// The build index is ignored here: every call clears the scene and runs the one scene builder,
    /// where Unity loads the scene at that index.
    /// </summary>
    public static class SceneManager
    {
        /// <summary>The scene is cleared, but for objects kept on load, and built again at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => EngineHost.LoadScene();

    }
}
