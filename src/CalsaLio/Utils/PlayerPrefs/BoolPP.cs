/*
 * Keeps a bool in saved prefs as the int 1 or 0; any nonzero stored int reads back as true.
 */
namespace CalsaLio.Utils.PlayerPrefs
{
    public class BoolPP : SavedValue<bool>
    {
        public BoolPP(string key, bool defaultValue) : base(key, defaultValue) { }

        public override bool Value
        {
            get => HPlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
            set => HPlayerPrefs.SetInt(key, value ? 1 : 0);
        }
    }
}
