/*
 * Stores a value of T as JSON text under the key and parses it again on every read; while no key
 * is saved, the default object comes back as it is.
 */
using UnityEngine;

namespace CalsaLio.Utils.PlayerPrefs
{
    /// <summary>
    /// A serializable value saved as JSON.
    /// </summary>
    public class CustomPP<T> : SavedValue<T>
    {
        public CustomPP(string key, T defaultValue) : base(key, defaultValue) { }

        public override T Value
        {
            get => HPlayerPrefs.HasKey(key) ? JsonUtility.FromJson<T>(HPlayerPrefs.GetString(key, string.Empty)) : defaultValue;
            set => HPlayerPrefs.SetString(key, JsonUtility.ToJson(value));
        }
    }
}
