/*
 * Stores an int under the key as it is; reads give the default while the key is unset.
 */
namespace CalsaLio.Utils.PlayerPrefs
{
    public class IntPP : SavedValue<int>
    {
        public IntPP(string key, int defaultValue) : base(key, defaultValue) { }

        public override int Value
        {
            get => HPlayerPrefs.GetInt(key, defaultValue);
            set => HPlayerPrefs.SetInt(key, value);
        }
    }
}
