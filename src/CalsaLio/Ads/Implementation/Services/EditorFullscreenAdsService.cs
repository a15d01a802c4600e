/*
 * Editor provider that reports every placement ready and accepts every show. It never raises its
 * own events. Completion comes from EditorAdButtonMediator dispatching the ad-complete signal
 * directly when a test button is pressed.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services {
    public class EditorFullscreenAdsService : IFullscreenAdsProviderService {
        private readonly OnAdShowSignal onAdShow;

        public event UnityAction<AdResultData> OnAdComplete;
        public event UnityAction<AdShowData>   OnAdClick;

        public const string EDITOR_PROVIDER_ID = "editor";
        public EditorFullscreenAdsService(OnAdShowSignal onAdShow) {
            this.onAdShow = onAdShow;
        }

        public string ProviderID => EDITOR_PROVIDER_ID;
        
        public void SetConsent(bool consent) {}
        public bool IsAdReady(AdPlacement placement) => true;
        public bool TryShowAd(AdPlacement placement) => true;
    }
}
