/*
 * Wraps a fullscreen ad provider. Provider completion and click events are logged and
 * re-dispatched as signals, and a show signal goes out whenever the provider accepts a show
 * request. Readiness, consent and provider ID pass straight through. ResetCallbacks detaches the
 * provider handlers, after which completions and clicks no longer reach the signals.
 */
using CalsaLio.Ads.Implementation.Services;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using JetBrains.Annotations;
using strange.extensions.signal.api;
using strange.extensions.signal.impl;
using UnityEngine;

namespace CalsaLio.Ads.Implementation.Models {
    [UsedImplicitly]
    public class FullscreenAdsModel : IFullscreenAdsModel {
        [Inject] public OnAdShowSignal            OnAdShow     { get; private set; }
        [Inject] public OnAdCompleteSignal        OnAdComplete { get; private set; }
        [Inject] public OnAdClickSignal           OnAdClick    { get; private set; }

        private readonly IFullscreenAdsProviderService adsProviderService;

        /// <summary>
        /// Handlers attach here, but the [Inject] signal properties are filled only after
        /// construction, so an event raised before injection finds them unset.
        /// </summary>
        public FullscreenAdsModel(IFullscreenAdsProviderService adsProviderService) {
            this.adsProviderService          =  adsProviderService;
            adsProviderService.OnAdComplete += AdCompleted;
            adsProviderService.OnAdClick    += AdClicked;
        }

        private void AdCompleted(AdResultData adResultData) {
            Debug.LogFormat("[Ads] Ad complete: {0} from: {1}.", adResultData.placement, adResultData.provider);
            OnAdComplete.Dispatch(adResultData);
        }

        private void AdClicked(AdShowData adShowData) {
            Debug.LogFormat("[Ads] Ad clicked: {0} from: {1}.", adShowData.placement, adShowData.provider);
            OnAdClick.Dispatch(adShowData);
        }

        public void SetConsent(bool consent) {
            adsProviderService.SetConsent(consent);
        }

        public bool IsAdReady(AdPlacement placement) {
            return adsProviderService.IsAdReady(placement);
        }

        public bool TryShowAd(AdPlacement placement) {
            // The show signal goes out only after the provider accepts. EditorAdMediator relies on
            // it to open the test panel for the editor provider.
            if (adsProviderService.TryShowAd(placement)) {
                OnAdShow.Dispatch(new AdShowData(placement, adsProviderService.ProviderID));
                return true;
            }

            return false;
        }

        public string GetProviderId() => 
            adsProviderService.ProviderID;

        public void ResetCallbacks() {
            adsProviderService.OnAdComplete -= AdCompleted;
            adsProviderService.OnAdClick    -= AdClicked;
        }
    }
}
