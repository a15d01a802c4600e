/*
 * Fullscreen ad controls keyed by placement; a shown ad's end arrives later on OnAdComplete with
 * its AdResultData.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;

namespace CalsaLio.Ads.API.Models {
    public interface IFullscreenAdsModel {
        OnAdCompleteSignal OnAdComplete { get; }

        bool TryShowAd(AdPlacement placement);
        bool IsAdReady(AdPlacement placement);
        void SetConsent(bool consent);
        string GetProviderId();
        void ResetCallbacks();
    }
}
