using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Ads {
    /// <summary>
    /// The player's consent to personalised ads, kept in saved prefs; not given until asked.
    /// </summary>
    public static class AdsConsent {
        private static readonly BoolPP isGiven = new BoolPP("CalsaLio.Ads.consent", false);

        public static bool IsGiven {
            get => isGiven;
            set => isGiven.Value = value;
        }
    }
}
