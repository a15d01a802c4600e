/*
 * ScriptableObject holding shield spawn tuning: a chance in the 0–1 range, a per-galaxy shield
 * cap, and minimum and maximum planet counts without a shield.
 */
using CalsaLio.Config;
using UnityEngine;

[CreateAssetMenu]
public class ShieldConfig : AbstractConfig {
    private static ShieldConfig _ref;

    [SerializeField] [Range(0f, 1f)] private float _shieldChance = 0.1f;
    [SerializeField] [Range(0f, 10f)] private int _maxShieldsPerGalaxy = 1;
    [SerializeField] [Range(0f, 10f)] private int _minPlanetsWithoutShield = 3;
    [SerializeField] [Range(2f, 50f)] private int _maxPlanetsWithoutShield = 10;

    public float ShieldChance => _shieldChance;

    public int MaxShieldsPerGalaxy => _maxShieldsPerGalaxy;

    public int MaxPlanetsWithoutShield => _maxPlanetsWithoutShield;

    public int MinPlanetsWithoutShield => _minPlanetsWithoutShield;

    /// <summary>
    /// Loaded from Resources on first access and cached. The load is tried again on each access
    /// while the asset is missing.
    /// </summary>
    public static ShieldConfig Ref => _ref ? _ref : (_ref = Resources.Load("Config/ShieldConfig") as ShieldConfig);
}
