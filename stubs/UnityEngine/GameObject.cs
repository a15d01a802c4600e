// Stand-in for the Unity engine (not Unity's code): game objects, components, behaviours and
// coroutines, with the lifecycle messages sent by name as Unity sends them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool activeSelfValue = true;
        /// <summary>Prefabs are assets: outside the scene, never woken or updated.</summary>
        internal bool isAsset;
        internal bool keptOnLoad;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObjectRef = this;
            this.components.Add(transform);
            Scene.Register(this);
            foreach (var type in components)
                if (type != typeof(RectTransform) && type != typeof(Transform)) AddComponent(type);
        }

        public Transform transform { get; internal set; }
        public GameObject gameObject => this;
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => !destroyed && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            bool wasActive = activeInHierarchy;
            activeSelfValue = value;
            if (wasActive != activeInHierarchy) Scene.OnActiveInHierarchyChanged(this, !wasActive);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.m_Type0) == null) AddComponent(required.m_Type0);
            if (type == typeof(RectTransform) && !(transform is RectTransform)) return Transform.ReplaceWithRectTransform(this);
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObjectRef = this;
            components.Add(component);
            if (!isAsset && activeInHierarchy) Scene.Wake(component);
            return component;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));

        public T[] GetComponents<T>() => components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();

        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var result = new List<T>();
            CollectInChildren(this, includeInactive, result);
            return result.ToArray();
        }

        private static void CollectInChildren<T>(GameObject gameObject, bool includeInactive, List<T> result)
        {
            if (!includeInactive && !gameObject.activeInHierarchy) return;
            result.AddRange(gameObject.GetComponents<T>());
            foreach (var child in gameObject.transform.children.ToArray())
                CollectInChildren(child.gameObject, includeInactive, result);
        }

        public T GetComponentInParent<T>()
        {
            for (var current = transform; current != null; current = current.parent)
            {
                var component = current.gameObject.GetComponent<T>();
                if (component != null) return component;
            }
            return default(T);
        }

        /// <summary>
        /// A tag that is not defined simply matches no object here and gives null, unlike Unity,
        /// which throws for a tag that is not defined in its tag list.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Scene.Snapshot().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

        /// <summary>
        /// The name is compared whole, so a name containing a slash is never read as a hierarchy
        /// path, unlike Unity, which takes a slash-separated name as a path through parents and
        /// children.
        /// </summary>
        public static GameObject Find(string name) => Scene.Snapshot().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject gameObjectRef;

        public GameObject gameObject => gameObjectRef;
        public Transform transform => gameObjectRef.transform;

        public override string name
        {
            get { return gameObjectRef.name; }
            set { gameObjectRef.name = value; }
        }

        public string tag
        {
            get { return gameObjectRef.tag; }
            set { gameObjectRef.tag = value; }
        }

        public bool CompareTag(string tag) => gameObjectRef.CompareTag(tag);
        public T GetComponent<T>() => gameObjectRef.GetComponent<T>();
        public Component GetComponent(Type type) => gameObjectRef.GetComponent(type);
        public T[] GetComponents<T>() => gameObjectRef.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObjectRef.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObjectRef.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => gameObjectRef.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        private bool enabledValue = true;

        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value) return;
                enabledValue = value;
                if (gameObjectRef == null || gameObjectRef.isAsset || !gameObjectRef.activeInHierarchy || !Scene.IsAwake(this)) return;
                if (value) Scene.Enable(this);
                else Scene.Disable(this);
            }
        }

        public bool isActiveAndEnabled => enabledValue && gameObjectRef.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Coroutines.Start(this, routine);

    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal object waitingOn;
        internal float resumeTime;
        internal int stepFrame;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>Runs coroutines: until their first yield at once, then in the phases of the frame.</summary>
    internal static class Coroutines
    {
        private static readonly List<Coroutine> running = new List<Coroutine>();

        public static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner };
            if (routine == null || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                coroutine.done = true;
                return coroutine;
            }
            coroutine.stack.Push(routine);
            running.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        public static void Stop(Coroutine coroutine)
        {
            if (coroutine == null) return;
            coroutine.done = true;
            running.Remove(coroutine);
        }

        public static void StopAll(MonoBehaviour owner)
        {
            foreach (var coroutine in running.Where(c => c.owner == (object)owner).ToArray()) Stop(coroutine);
        }

        public static void StopAllOn(GameObject gameObject)
        {
            foreach (var coroutine in running.Where(c => c.owner.gameObjectRef == gameObject).ToArray()) Stop(coroutine);
        }

        public static void Clear() => running.Clear();

        /// <summary>Resumes the coroutines whose wait is over; endOfFrame picks those waiting for the frame's end.</summary>
        public static void Resume(bool endOfFrame)
        {
            foreach (var coroutine in running.ToArray())
            {
                if (coroutine.done) continue;
                var wait = coroutine.waitingOn;
                if (endOfFrame != wait is WaitForEndOfFrame || !endOfFrame && coroutine.stepFrame == Time.frameCount) continue;
                if (wait is Coroutine inner && !inner.done) continue;
                if (wait is WaitForSeconds && Time.time < coroutine.resumeTime) continue;
                if (wait is WaitForSecondsRealtime && Time.unscaledTime < coroutine.resumeTime) continue;
                Step(coroutine);
            }
        }

        private static void Step(Coroutine coroutine)
        {
            coroutine.stepFrame = Time.frameCount;
            while (!coroutine.done)
            {
                if (!coroutine.owner || !coroutine.owner.gameObject.activeInHierarchy)
                {
                    Stop(coroutine);
                    return;
                }
                var top = coroutine.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop(coroutine);
                    return;
                }
                if (!moved)
                {
                    coroutine.stack.Pop();
                    if (coroutine.stack.Count == 0) Stop(coroutine);
                    continue;
                }
                var current = top.Current;
                if (current is IEnumerator nested)
                {
                    coroutine.stack.Push(nested);
                    continue;
                }
                coroutine.waitingOn = current;
                if (current is WaitForSeconds seconds) coroutine.resumeTime = Time.time + seconds.seconds;
                if (current is WaitForSecondsRealtime realtime) coroutine.resumeTime = Time.unscaledTime + realtime.seconds;
                return;
            }
        }
    }
}
