/*
 * Gates ads behind a player-level switch and forwards permitted calls to the fullscreen and banner
 * models set in Init. Interstitials follow the switch directly. Rewarded ads stay available when
 * the remove-ads config excludes them. A disabled placement is reported as ready and, when shown,
 * completes at once as Finished, so callers waiting on the completion signal carry on as if the ad
 * were watched.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Config;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using strange.extensions.signal.api;
using strange.extensions.signal.impl;
using UnityEngine;

namespace CalsaLio.Ads.Implementation.Models {
    [UsedImplicitly] public class AdsEnabledModel : IAdsEnabledModel {
        [Inject] private IConfigService config;
        [Inject] public OnAdCompleteSignal OnAdComplete { get; private set; }

        private IFullscreenAdsModel fullscreenAdsModel;
        private IBannerAdsModel     bannerAdsModel;

        private RemoveAdsConfig removeAdsConfig;
        private const string KEY_BASE = "CalsaLio.Ads.";

        /// <summary>
        /// A stored flag defaulting to true. It gates every kind of ad, not only interstitials.
        /// </summary>
        private readonly BoolPP areAdsEnabled = new BoolPP(KEY_BASE + "isInterstitalAdsEnabled", true);

        public bool AreAdsEnabled {
            get => areAdsEnabled;
            private set => areAdsEnabled.Value = value;
        }

        /// <summary>
        /// Ads switched off with IncludeRewardedAds false still gives true. Before Init loads the
        /// config, rewarded ads simply follow AreAdsEnabled.
        /// </summary>
        public bool AreRewardedAdsEnabled => AreAdsEnabled || (removeAdsConfig != null && !removeAdsConfig.IncludeRewardedAds);

        /// <summary>
        /// Must run before any method that uses the models. Until then, both model fields are null.
        /// </summary>
        public void Init(IFullscreenAdsModel fullscreenAdsModel, IBannerAdsModel bannerAdsModel) {
            removeAdsConfig = config.GetConfig<RemoveAdsConfig>();

            this.bannerAdsModel = bannerAdsModel;
            this.fullscreenAdsModel = fullscreenAdsModel;
        }

        public void EnableAds(bool isEnabled) {
            // The banner is destroyed before the flag changes, because DestroyBanner acts only
            // while AreAdsEnabled is still true. In the reverse order, the banner would stay up.
            if (!isEnabled) {
                DestroyBanner();
            }

            AreAdsEnabled = isEnabled;
            Debug.Log($"[RemoveAdsModel] IsInterstitalAdsEnabled: {AreAdsEnabled}");
        }

        public bool IsAdEnabled(AdPlacement adPlacement) {
            return (adPlacement.IsInterstitial() && AreAdsEnabled) || (adPlacement.IsRewarded() && AreRewardedAdsEnabled);
        }

        public bool TryShowAd(AdPlacement adPlacement) {
            if (IsAdEnabled(adPlacement)) {
                return fullscreenAdsModel.TryShowAd(adPlacement);
            }

            // No ad is shown, yet the Finished result is signalled through this model's own
            // completion signal and true is returned. Listeners on the fullscreen model's signal,
            // such as ShowCustomAdCommand, do not hear it.
            OnAdComplete.Dispatch(new AdResultData(adPlacement, AdResult.Finished, GetProviderId()));
            return true;
        }

        public bool IsAdReady(AdPlacement placement) {
            // A disabled kind is reported ready, so callers proceed to TryShowAd, which then
            // completes it immediately.
            if (placement.IsInterstitial() && !AreAdsEnabled) {
                return true;
            }

            if (placement.IsRewarded() && !AreRewardedAdsEnabled) {
                return true;
            }

            return fullscreenAdsModel.IsAdReady(placement);
        }

        public void SetConsent(bool consent) {
            fullscreenAdsModel.SetConsent(consent);
            bannerAdsModel.SetConsent(consent);
        }

        public void CreateBanner() {
            // While ads are switched off, creating a banner does nothing.
            if (AreAdsEnabled) {
                bannerAdsModel.CreateBanner();
            }
        }

        public void DestroyBanner() {
            if (AreAdsEnabled) {
                bannerAdsModel.DestroyBanner();
            }
        }

        public string GetProviderId() =>
            fullscreenAdsModel.GetProviderId();

        public void ResetCallbacks() {
            fullscreenAdsModel.ResetCallbacks();
            bannerAdsModel.ResetCallbacks();
        }
    }
}
