/*
 * Represents one planet slot on the map. It carries galaxy and planet indices and derives score
 * gain and checkpoint status from them. CreateOrbit builds a child Orbit at the slot's position
 * with a speed multiplier for its galaxy and pushes it on a stack that RespawnAll and
 * PlanetReached walk through. On Start, checkpoints get a label and other planets take colour,
 * sprite and extra size from their galaxy's look, so the indices must be set before Start runs.
 */
using System.Collections.Generic;
using UnityEngine;
using CalsaLio.API;

/// <summary>
/// Represents <see cref="GameObject"/> with planet
/// Child - orbit with other planet that will be orbit around
/// </summary>
public class Slot : MonoBehaviour
{
    [SerializeField] private ParticleSystem _reachEffectPrefab;

    public bool NextPlanetSign { get; set; }
    public int PlanetIndex { get; set; }
    public int GalaxyIndex { get; set; }
    public int GalaxyNumber { get { return GalaxyIndex + 1; } }
    /// <summary>
    /// Galaxy index 0 gives 1 point, which Player multiplies by the combo.
    /// </summary>
    public int ScoreGain { get { return GalaxyNumber; } }
    /// <summary>
    /// The first planet of each galaxy is its checkpoint.
    /// </summary>
    public bool IsCheckpoint { get { return PlanetIndex == 0; } }

    public void RespawnAll()
    {
        foreach (var orbit in _orbits)
        {
            orbit.RespawnEnemies();
        }
    }

    public void PlayParticles()
    {
        Effects.Ref.PlayParticleEffect(_reachEffectPrefab, Position);
    }

    public void PlanetReached()
    {
        foreach (var orbit in _orbits)
        {
            orbit.PlanetReached();
        }

        // Reports the slot's galaxy index as the current stage.
        HApi.Gameplay.SetCurrentStage(GalaxyIndex);

        // Clear removes live particles immediately, then Stop prevents new ones.
        _particles.Clear();
        _particles.Stop();
    }

    public Transform CachedTransform { get; private set; }
    public Vector3 Position { get { return CachedTransform.position; } private set { CachedTransform.position = value; } }

    private Orbit _lastOrbit;
    /// <summary>
    /// A Stack enumerates newest first, so orbits are visited in reverse creation order.
    /// </summary>
    private readonly Stack<Orbit> _orbits = new Stack<Orbit>();
    private ParticleSystem _particles;

    public Orbit CreateOrbit(OrbitPath orbitPath)
    {
        var newObject = new GameObject(orbitPath.name).AddComponent<Orbit>();
        newObject.transform.position = Position;
        // The orbit is placed at the slot's centre before parenting, so it follows the slot
        // afterwards.
        newObject.transform.SetParent(CachedTransform);
        newObject.OrbitPath = orbitPath;
        newObject.DifficultySpeedMultiplier = DifficultyConfig.Ref.GetSpeedMultiplier(GalaxyIndex);

        _orbits.Push(newObject);
        _lastOrbit = newObject;
        return newObject;
    }

    private void Awake()
    {
        CachedTransform = transform;
        // The first ParticleSystem found on this object or its children is the one PlanetReached
        // clears.
        _particles = GetComponentInChildren<ParticleSystem>();
    }

    private void OnEnable()
    {
    }

    private void Start()
    {
        if (IsCheckpoint)
        {
            SlotLabels.CreateLabelForSlot(this, NextPlanetSign);
        }
        else
        {
            // GalaxyNumber − 1 equals GalaxyIndex.
            var lookToUse = GalaxiesVisuals.Ref.GetGalaxyLook(GalaxyNumber - 1);
            var spriteRenderer = GetComponentInChildren<SpriteRenderer>();

            spriteRenderer.color = lookToUse.PlanetColor;
            spriteRenderer.sprite = lookToUse.PlanetSprite;
            // Adds the extra size to the current x scale on every axis, so 1 plus 0.2 gives 1.2.
            transform.localScale = Vector3.one * (transform.localScale.x + lookToUse.PlanetExtraSize);
        }
    }
}
