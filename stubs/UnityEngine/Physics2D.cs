// Stand-in for the Unity engine (not Unity's code): 2D circle triggers. A pair of enabled colliders
// on active objects touches when the circles overlap; at least one of the two needs a rigidbody,
// and colliders of the same rigidbody never touch, as in Unity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public bool isKinematic;

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();

        internal virtual float WorldRadius => 0f;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override float WorldRadius
        {
            get
            {
                var scale = transform.lossyScale;
                return radius * Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.y));
            }
        }
    }

    public static class Physics2D
    {
        private static HashSet<KeyValuePair<Collider2D, Collider2D>> touching = new HashSet<KeyValuePair<Collider2D, Collider2D>>();

        internal static void Clear() => touching.Clear();

        /// <summary>Finds the touching pairs and sends enter for new ones, stay for the others and exit for those that parted.</summary>
        internal static void Step()
        {
            var colliders = Scene.Snapshot().Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToArray();
            var bodies = colliders.Select(c => c.attachedRigidbody).ToArray();
            var centres = colliders.Select(c => (Vector2)c.transform.TransformPoint(c.offset)).ToArray();
            var now = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < colliders.Length; i++)
            for (int j = i + 1; j < colliders.Length; j++)
            {
                if (bodies[i] == null && bodies[j] == null || bodies[i] == bodies[j]) continue;
                if (!colliders[i].isTrigger && !colliders[j].isTrigger) continue;
                if (Vector2.Distance(centres[i], centres[j]) < colliders[i].WorldRadius + colliders[j].WorldRadius)
                    now.Add(new KeyValuePair<Collider2D, Collider2D>(colliders[i], colliders[j]));
            }
            var previous = touching;
            touching = now;
            foreach (var pair in now) Report(pair, previous.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            foreach (var pair in previous.Where(p => !now.Contains(p) && p.Key && p.Value)) Report(pair, "OnTriggerExit2D");
        }

        private static void Report(KeyValuePair<Collider2D, Collider2D> pair, string message)
        {
            Notify(pair.Key, pair.Value, message);
            Notify(pair.Value, pair.Key, message);
        }

        /// <summary>
        /// The collider's own object hears of the other collider, and so does its rigidbody's object;
        /// a collider turned off by an earlier contact of the same step reports nothing more.
        /// </summary>
        private static void Notify(Collider2D self, Collider2D other, string message)
        {
            if (!self || !other || !self.isActiveAndEnabled || !other.isActiveAndEnabled) return;
            Scene.SendToObject(self.gameObject, message, other);
            var body = self.attachedRigidbody;
            if (body && body.gameObject != self.gameObject && self) Scene.SendToObject(body.gameObject, message, other);
        }
    }
}
