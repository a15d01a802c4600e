/*
 * Handles an enemy's death, which can be triggered by reaching a planet, by hitting the player or
 * by force; the first two are gated by flags. Kill runs only once. It disables the collider, stops
 * the first child particle system, and can fly the enemy off along its last movement and shrink
 * it. It then schedules destruction, queues the death effect with Effects, raises EnemyKilled and
 * clears its handlers. Trigger contacts are passed to Player.Ref, which decides what happens.
 */
using System;
using System.Collections;
using UnityEngine;

public class Enemy : MonoBehaviour {
    [SerializeField] private float _escapeSpeed = 5f;

    [SerializeField] private float _destroyDelay = 5f;
    [SerializeField] private float _destroyScaleDownDuration;

    [SerializeField] private ParticleSystem _deathEffect;

    [SerializeField] private bool _diesOnCollision = true;
    [SerializeField] private bool _diesOnPlanetReached = true;

    private float _pathPercent;
    private Vector2 _lastPosition;

    private Collider2D _collider;

    // events
    
    public event Action<Enemy> EnemyKilled = (_) => { };

    public bool IsKilled { get; private set; }

    public float PathPercent {
        get => _pathPercent;
        // Mathf.Repeat wraps the value into [0, 1); for example, 1.25 becomes 0.25 and -0.25
        // becomes 0.75.
        set => _pathPercent = Mathf.Repeat(value, 1);
    }

    public Vector2 Position {
        get => CachedTransform.position;
        set {
            // Keeps the previous position so that StartEscaping can take the direction of the last
            // movement.
            _lastPosition = CachedTransform.position;
            CachedTransform.position = value;
        }
    }

    public Transform CachedTransform { get; private set; } // cache

    public void PlanetReached() {
        if (_diesOnPlanetReached) {
            Kill();
        }
    }

    public void CollideWithPlayer() {
        if (_diesOnCollision) {
            Kill();
        }
    }

    public void ForceKill() {
        Kill();
    }

    private void Kill() {
        // This guard is required: EnemyKilled is set to null after the first kill, so running Kill
        // again would throw when it invokes the event.
        if (IsKilled) {
            return;
        }

        IsKilled = true;
        _collider.enabled = false;
        var particleSystem = GetComponentInChildren<ParticleSystem>();
        if (particleSystem) {
            particleSystem.Stop();
        }

        if (_escapeSpeed > 0) {
            StartCoroutine(StartEscaping());
        }

        if (_destroyScaleDownDuration > 0) {
            StartCoroutine(StartScalingDown());
        }

        // Destruction follows after _destroyDelay regardless, and the escape and shrink coroutines
        // stop when the object is destroyed.
        Destroy(gameObject, _destroyDelay);

        Effects.Ref.PlayParticleEffect(_deathEffect, Position);

        EnemyKilled(this);
        // Clearing the event after one invocation means handlers run exactly once per enemy.
        EnemyKilled = null;
    }

    private void Awake() {
        CachedTransform = transform;
        _collider = GetComponent<Collider2D>();
    }

    private IEnumerator StartEscaping() {
        // If the position was never changed between the last two sets, the direction normalizes to
        // zero and the enemy stays in place.
        Vector2 direction = (Position - _lastPosition).normalized;
        while (true) {
            transform.Translate(direction * (_escapeSpeed * Time.deltaTime));
            yield return null;
        }
    }

    private IEnumerator StartScalingDown() {
        // Disables the ScalingBehaviour components so they do not overwrite the shrink.
        foreach (var scalingBehaviour in GetComponentsInChildren<ScalingBehaviour>()) {
            scalingBehaviour.enabled = false;
        }
        
        var waiting = new WaitForEndOfFrame();
        var scale = CachedTransform.localScale;
        var time = 0f;
        while (time < _destroyScaleDownDuration) {
            time += Time.deltaTime;
            // Scales linearly to zero; for example, with a duration of 0.5 the scale is halved at
            // 0.25 s, and Lerp clamps at zero on the last step.
            CachedTransform.localScale = Vector3.Lerp(scale, Vector3.zero, time / _destroyScaleDownDuration);
            yield return waiting;
        }
    }

    private void OnTriggerEnter2D(Collider2D other) {
        Player.Ref.CollidedWithEnemy(other, this);
    }
}
