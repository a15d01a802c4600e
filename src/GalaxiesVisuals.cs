/*
 * ScriptableObject holding per-galaxy colours, extra planet size and sprite. It is read by index
 * with wraparound.
 */
using CalsaLio.Config;
using UnityEngine;

[CreateAssetMenu]
public class GalaxiesVisuals : AbstractConfig {
    [SerializeField] private Sprite DefaultPlanetSprite;
    [SerializeField] private GalaxyLook[] _galaxies;
    private static GalaxiesVisuals _ref;
    
    public GalaxyLook GetGalaxyLook(int index) {
        // Mathf.Repeat cycles the index through the array; with 4 looks, index 5 gives 1 and -1
        // gives 3.
        index = (int) Mathf.Repeat(index, _galaxies.Length);
        // GalaxyLook is a struct, so this is a copy and filling in the default sprite leaves the
        // stored entry unchanged.
        GalaxyLook galaxyLook = _galaxies[index];
        if (galaxyLook.PlanetSprite == null) {
            galaxyLook.PlanetSprite = DefaultPlanetSprite;
        }
        
        return galaxyLook;
    }
    
    public static GalaxiesVisuals Ref => _ref ? _ref : (_ref = Resources.Load("Config/GalaxiesVisualsConfig") as GalaxiesVisuals);

    [System.Serializable]
    public struct GalaxyLook {
        public Color SkyColor;
        public Color PlanetColor;
        public float PlanetExtraSize;
        public Sprite PlanetSprite;
    }
}
