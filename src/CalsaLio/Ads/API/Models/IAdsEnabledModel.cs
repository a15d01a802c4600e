namespace CalsaLio.Ads.API.Models {
    /// <summary>
    /// The fullscreen and banner ads, with the purchase that removes them.
    /// </summary>
    public interface IAdsEnabledModel : IFullscreenAdsModel, IBannerAdsModel {
        bool AreAdsEnabled { get; }
        bool AreRewardedAdsEnabled { get; }

        void Init(IFullscreenAdsModel fullscreenAdsModel, IBannerAdsModel bannerAdsModel);

        /// <summary>
        /// Passes the consent to both the fullscreen and the banner ads.
        /// </summary>
        new void SetConsent(bool consent);
        void EnableAds(bool isEnabled);
    }
}
