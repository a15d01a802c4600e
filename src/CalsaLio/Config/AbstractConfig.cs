using UnityEngine;

namespace CalsaLio.Config
{
    /// <summary>
    /// Base of the configs, which are assets loaded from Resources.
    /// </summary>
    public abstract class AbstractConfig : ScriptableObject
    {
    }
}
