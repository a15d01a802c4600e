/*
 * Plays particle effects from prefabs at given positions. Callers queue requests, and Update
 * handles at most one per frame. It keeps one instance per prefab, created on first use as a child
 * of this object, and moves and replays that same instance on each later request.
 */
using System.Collections.Generic;
using UnityEngine;

public class Effects : MonoBehaviour {
    private readonly Dictionary<Object, Object> _objects = new Dictionary<Object, Object>();
    private readonly Queue<Pair> _particleSystemsToPlay = new Queue<Pair>();
    
    public void PlayParticleEffect(ParticleSystem particlePrefab, Vector2 location) {
        // A null prefab is silently ignored.
        if (particlePrefab == null) {
            return;
        }
        _particleSystemsToPlay.Enqueue(new Pair {ps = particlePrefab, location = location});
    }
    
    // Singleton
    public static Effects Ref { get; private set; }
    
    private void Awake() {
        Ref = this;
    }
    
    /// <summary>
    /// The dictionary is keyed by prefab, so every request for the same prefab reuses one shared
    /// instance.
    /// </summary>
    private T GetOrCreate<T>(T prefab) where T : Object {
        if (!_objects.TryGetValue(prefab, out var instance)) {
            instance = Instantiate(prefab, transform);
            _objects.Add(prefab, instance);
        }
        return instance as T;
    }
    
    private void Update() {
        // Only one request is handled per frame, so a burst of requests plays over several frames.
        if (_particleSystemsToPlay.Count > 0) {
            var pair = _particleSystemsToPlay.Dequeue();
            var instance = GetOrCreate(pair.ps);
            instance.transform.position = pair.location;
            instance.Play();
        }
    }

    private struct Pair {
        public ParticleSystem ps;
        public Vector2 location;
    }
}
