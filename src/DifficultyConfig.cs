/*
 * ScriptableObject that maps a galaxy index to a speed multiplier and is loaded lazily from
 * Resources.
 */
using CalsaLio.Config;
using UnityEngine;

[CreateAssetMenu]
public class DifficultyConfig : AbstractConfig {
    private static DifficultyConfig _ref;

    [SerializeField] private float _maxSpeedMultiplier = 1f;
    [SerializeField] private int _lastSlowGalaxy = 5;
    [SerializeField] private int _lastFastGalaxy = 15;

    /// <summary>
    /// Returns 1 up to _lastSlowGalaxy and rises linearly to the maximum at _lastFastGalaxy,
    /// clamped after that. With the defaults 5 and 15 and a max of 2, galaxy 10 gives 1.5.
    /// </summary>
    public float GetSpeedMultiplier(int galaxyIndex) {
        return Mathf.Lerp(1f, _maxSpeedMultiplier, Mathf.InverseLerp(_lastSlowGalaxy, _lastFastGalaxy, galaxyIndex));
    }

    public static DifficultyConfig Ref => _ref ? _ref : (_ref = Resources.Load("Config/DifficultyConfig") as DifficultyConfig);
}
