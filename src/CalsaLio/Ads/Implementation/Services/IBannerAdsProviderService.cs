using CalsaLio.Ads.API.Data;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services {
    /// <summary>
    /// An ad network's banners; OnBannerShow carries the banner's height.
    /// </summary>
    public interface IBannerAdsProviderService {
        event UnityAction<float> OnBannerShow;
        event UnityAction        OnBannerClick;
        event UnityAction        OnBannerHide;

        string ProviderID { get; }

        void SetConsent(bool consent);
        void CreateBanner(AdPlacement placement);
        void DestroyBanner(AdPlacement placement);
    }
}
