/*
 * Fullscreen provider that reports no ad ready and refuses every show.
 * FullscreenAdsModel.TryShowAd therefore returns false, and InterstitialsDisplayModel runs its
 * continuation immediately.
 */
using CalsaLio.Ads.API.Data;
using JetBrains.Annotations;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services {
    [UsedImplicitly]
    public class MockFullscreenAdsService : IFullscreenAdsProviderService {
        public const string PROVIDER_ID = "mockFullscreen";

        public event UnityAction<AdResultData> OnAdComplete { add {} remove { } }
        public event UnityAction<AdShowData>   OnAdClick    { add {} remove { } }

        public string ProviderID => PROVIDER_ID;

        public void SetConsent(bool consent) {}

        public bool IsAdReady(AdPlacement placement) => false;
        public bool TryShowAd(AdPlacement placement) => false;
    }
}
