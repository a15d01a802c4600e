namespace CalsaLio.Utils.PlayerPrefs
{
    /// <summary>
    /// A value kept in saved prefs under a key, read each time it is used.
    /// </summary>
    public abstract class SavedValue<T>
    {
        protected readonly string key;
        protected readonly T defaultValue;

        protected SavedValue(string key, T defaultValue)
        {
            this.key = key;
            this.defaultValue = defaultValue;
        }

        public abstract T Value { get; set; }

        public static implicit operator T(SavedValue<T> saved) => saved.Value;
    }
}
