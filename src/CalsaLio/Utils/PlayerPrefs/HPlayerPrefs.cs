/*
 * Passes each call straight to UnityEngine.PlayerPrefs with the same arguments, so the saved-value
 * classes reach Unity's storage through one place.
 */
namespace CalsaLio.Utils.PlayerPrefs
{
    /// <summary>
    /// The framework's saved prefs, kept in Unity's PlayerPrefs.
    /// </summary>
    public static class HPlayerPrefs
    {
        public static int GetInt(string key, int defaultValue) => UnityEngine.PlayerPrefs.GetInt(key, defaultValue);
        public static void SetInt(string key, int value) => UnityEngine.PlayerPrefs.SetInt(key, value);
        public static string GetString(string key, string defaultValue) => UnityEngine.PlayerPrefs.GetString(key, defaultValue);
        public static void SetString(string key, string value) => UnityEngine.PlayerPrefs.SetString(key, value);
        public static bool HasKey(string key) => UnityEngine.PlayerPrefs.HasKey(key);
        /// <summary>
        /// Clears every key in Unity's PlayerPrefs, including keys written there directly, such as
        /// the game counts that GameController keeps.
        /// </summary>
        public static void DeleteAll() => UnityEngine.PlayerPrefs.DeleteAll();
    }
}
