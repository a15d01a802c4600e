/*
 * ScriptableObject holding read-only tuning values for skipping galaxies: minimum games played,
 * minimum average galaxies, time scale while skipping, and the average and best galaxy wages.
 */
using CalsaLio.Config;
using UnityEngine;

[CreateAssetMenu]
public class CustomAdsConfig : AbstractConfig {
    private static CustomAdsConfig _ref;

    [SerializeField] private int _minGamesToPlayToSkipGalaxies = 3;
    [SerializeField] private int _minAverageGalaxies = 3;
    [SerializeField] private float _skippingTimeScale = 2f;
    [SerializeField] private float _averageGalaxyWage = 1f;
    [SerializeField] private float _bestGalaxyWage = 1f;

    public int MinAverageGalaxies => _minAverageGalaxies;

    public int MinGamesToPlayToSkipGalaxies => _minGamesToPlayToSkipGalaxies;

    public float SkippingTimeScale => _skippingTimeScale;

    public float BestGalaxyWage => _bestGalaxyWage;

    public float AverageGalaxyWage => _averageGalaxyWage;

    /// <summary>
    /// Lazily loaded from Resources and cached. The cached field passes Unity's bool check only
    /// while the asset exists; otherwise Ref tries the load again, and it returns null if the asset
    /// is missing.
    /// </summary>
    public static CustomAdsConfig Ref => _ref ? _ref : (_ref = Resources.Load("Config/CustomAdsConfig") as CustomAdsConfig);
}
