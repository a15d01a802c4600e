namespace CalsaLio.Utils.PlayerPrefs
{
    /// <summary>
    /// Saved as the int with the same bits, so the whole uint range is kept.
    /// </summary>
    public class UIntPP : SavedValue<uint>
    {
        public UIntPP(string key, uint defaultValue) : base(key, defaultValue) { }

        public override uint Value
        {
            get => unchecked((uint)HPlayerPrefs.GetInt(key, unchecked((int)defaultValue)));
            set => HPlayerPrefs.SetInt(key, unchecked((int)value));
        }
    }
}
