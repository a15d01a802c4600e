/*
 * The contract each network's fullscreen service meets; FullscreenAdsModel wraps one. TryShowAd
 * only reports whether a show started, and the outcome comes later through OnAdComplete.
 */
using CalsaLio.Ads.API.Data;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services {
    /// <summary>
    /// An ad network's fullscreen ads.
    /// </summary>
    public interface IFullscreenAdsProviderService {
        event UnityAction<AdResultData> OnAdComplete;
        event UnityAction<AdShowData>   OnAdClick;

        string ProviderID { get; }

        void SetConsent(bool consent);
        bool IsAdReady(AdPlacement placement);
        bool TryShowAd(AdPlacement placement);
    }
}
