/*
 * ScriptableObject holding combo tuning values (threshold, decay duration and amount, maximum
 * combo), exposed read-only.
 */
using CalsaLio.Config;
using UnityEngine;

[CreateAssetMenu]
public class ComboConfig : AbstractConfig {
    private static ComboConfig _ref;

    [SerializeField] [Range(0f, 10f)] private float _comboTreshold = 1f;
    [SerializeField] [Range(0.1f, 5f)] private float _comboDecayDuration = 1f;
    [SerializeField] [Range(1, 100)] private int _maxCombo = 5;
    [SerializeField] [Range(1, 100)] private int _comboDecayAmount = 1;

    public float ComboTreshold => _comboTreshold;

    public float ComboDecayDuration => _comboDecayDuration;

    public int MaxCombo => _maxCombo;

    public int ComboDecayAmount => _comboDecayAmount;

    /// <summary>
    /// Loads from Resources on first access and caches the asset. If the asset is missing or of
    /// another type, the `as` cast gives null, so Ref returns null and every access tries the load
    /// again.
    /// </summary>
    public static ComboConfig Ref => _ref ? _ref : (_ref = Resources.Load("Config/ComboConfig") as ComboConfig);
}
