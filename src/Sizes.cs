/*
 * ScriptableObject holding the radii of the player, planets and small and big enemies. Each radius
 * is limited in the editor to the 0.1–3 range.
 */
using CalsaLio.Config;
using UnityEngine;

[CreateAssetMenu]
public class Sizes : AbstractConfig {
    private static Sizes _ref;

    [SerializeField] [Range(.1f, 3f)] private float _playerRadius = 0.2f;

    [SerializeField] [Range(.1f, 3f)] private float _planetRadius = 0.3f;

    [SerializeField] [Range(.1f, 3f)] private float _enemySmallRadius = 0.175f;
    [SerializeField] [Range(.1f, 3f)] private float _enemyBigRadius = 0.36f;

    public float PlayerRadius => _playerRadius;

    public float PlanetRadius => _planetRadius;

    public float EnemySmallRadius => _enemySmallRadius;

    public float EnemyBigRadius => _enemyBigRadius;

    /// <summary>
    /// Loaded lazily from Resources under "Config/SizesConfig", which is a different name from the
    /// class, and cached in _ref.
    /// </summary>
    public static Sizes Ref => _ref ? _ref : (_ref = Resources.Load("Config/SizesConfig") as Sizes);
}
