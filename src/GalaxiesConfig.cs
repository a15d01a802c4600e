/*
 * ScriptableObject holding per-galaxy generation settings: fixed or random order, planet count,
 * custom folder and whether earlier content is included.
 */
using System.Collections.Generic;
using CalsaLio.Config;
using UnityEngine;

[CreateAssetMenu]
public class GalaxiesConfig : AbstractConfig {
    [SerializeField] private GalaxySetting[] _settings;
    /// <summary>
    /// The fallback for indices past the array is 9 planets in random order, with no custom folder
    /// and no earlier content.
    /// </summary>
    [SerializeField] private GalaxySetting _defaultSetting = new GalaxySetting {
        IsFixedOrder = false,
        PlanetCount = 9,
        CustomFolder = string.Empty,
        IncludeEarlier = false
    };
    private static GalaxiesConfig _ref;

    public IEnumerable<string> CustomFolderNames {
        get {
            // Yields the default folder first and then each setting's folder in array order,
            // without removing duplicates or empty names.
            yield return _defaultSetting.CustomFolder;
            foreach (var setting in _settings) yield return setting.CustomFolder;
        }
    }
    
    public GalaxySetting GetConfig(int galaxyIndex) {
        // Negative indices pass this check and then throw IndexOutOfRangeException.
        if (galaxyIndex < _settings.Length) {
            return _settings[galaxyIndex];
        }
        return DefaultGalaxySetting;
    }
    
    public static GalaxiesConfig Ref => _ref ? _ref : (_ref = Resources.Load("Config/GalaxiesConfig") as GalaxiesConfig);

    private GalaxySetting DefaultGalaxySetting => _defaultSetting;
    
    [System.Serializable]
    public struct GalaxySetting {
        public bool IsFixedOrder;
        public int PlanetCount;
        public string CustomFolder;
        public bool IncludeEarlier;
    }
}
