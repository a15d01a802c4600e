namespace CalsaLio.Ads.API.Data {
    /// <summary>
    /// Where an ad is shown. Death and Restart are interstitials; Continue, Currency and Custom are
    /// rewarded.
    /// </summary>
    public enum AdPlacement {
        Default,
        Death,
        Restart,
        Continue,
        Currency,
        Custom,
        Banner
    }

    public static class AdPlacementExtensions {
        public static bool IsInterstitial(this AdPlacement placement) =>
            placement == AdPlacement.Death || placement == AdPlacement.Restart;

        public static bool IsRewarded(this AdPlacement placement) =>
            placement == AdPlacement.Continue || placement == AdPlacement.Currency || placement == AdPlacement.Custom;
    }
}
