namespace CalsaLio.Utils.PlayerPrefs
{
    /// <summary>
    /// A saved bool.
    /// </summary>
    public class BoolPP
    {
        private readonly string key;
        private readonly bool defaultValue;

        public BoolPP(string key, bool defaultValue)
        {
            this.key = key;
            this.defaultValue = defaultValue;
        }

        public bool Value
        {
            get => HPlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
            set => HPlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public static implicit operator bool(BoolPP pref) => pref.Value;
    }
}
