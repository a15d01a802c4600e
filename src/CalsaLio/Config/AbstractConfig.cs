using System;
using UnityEngine;

namespace CalsaLio.Config
{
    /// <summary>
    /// Base of the configs, which are assets loaded from Resources; tells its listeners when its
    /// values change.
    /// </summary>
    public abstract class AbstractConfig : ScriptableObject
    {
        public event Action<AbstractConfig> OnChanged = delegate { };

        public void NotifyChanged() => OnChanged(this);
    }
}
