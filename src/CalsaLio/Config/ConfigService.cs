/*
 * Loads each config type once by its class name and caches a runtime copy. On reset it writes the
 * asset's values back into those same copies and announces each one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CalsaLio.Config
{
    /// <summary>
    /// Gives each config from Resources/Config/&lt;class name&gt; as a copy of its asset, so that
    /// changes made while playing can be undone by ResetConfigs.
    /// </summary>
    public class ConfigService : IConfigService
    {
        private const string CONFIG_FOLDER = "Config/";

        [Inject] private OnConfigChangeSignal onConfigChange;

        private readonly Dictionary<Type, AbstractConfig> configs = new Dictionary<Type, AbstractConfig>();

        public T GetConfig<T>() where T : AbstractConfig
        {
            if (!configs.TryGetValue(typeof(T), out var config))
            {
                var asset = Resources.Load<T>(CONFIG_FOLDER + typeof(T).Name);
                // Instantiate gives a copy, so changes made at play time never touch the asset; a
                // missing asset is cached as null.
                config = asset == null ? null : Object.Instantiate(asset);
                configs[typeof(T)] = config;
            }

            return (T)config;
        }

        public void ResetConfigs()
        {
            foreach (var pair in configs)
            {
                if (pair.Value == null) continue;
                var asset = Resources.Load(CONFIG_FOLDER + pair.Key.Name);
                // Overwrites the copy in place through JSON, so everyone already holding it sees
                // the reset values.
                JsonUtility.FromJsonOverwrite(JsonUtility.ToJson(asset), pair.Value);
                pair.Value.NotifyChanged();
                onConfigChange.Dispatch(pair.Value);
            }
        }
    }
}
