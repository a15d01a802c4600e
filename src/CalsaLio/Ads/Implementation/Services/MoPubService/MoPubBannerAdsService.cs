/*
 * Creates and destroys a MoPub banner at the bottom centre for a configured placement, and
 * forwards the SDK's banner load and click events as this service's events. The constructor hooks
 * the SDK events right away if the base reports the SDK initialised. Otherwise it waits for
 * OnSdkInitializedEvent. The banner plugin is loaded once for all instances, and only when config
 * has banner data. CreateBanner and DestroyBanner do nothing until that has happened.
 */
using DeviseDisplay;
using CalsaLio.Ads.API;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services.MoPubService
{
    public class MoPubBannerAdsService : MoPubServiceBase, IBannerAdsProviderService
    {
        /// <summary>
        /// Static, so once any instance loads the plugin, later instances skip loading it, even for
        /// a different banner ad unit ID.
        /// </summary>
        private static bool isPluginInitialized;

        public event UnityAction<float> OnBannerShow;
        public event UnityAction OnBannerClick;
        public event UnityAction OnBannerHide;

        public MoPubBannerAdsService(AdsProviderConfig config, bool consent)
            : base(config, consent)
        {
            // The argument is not used by OnInitComplete, so an empty string is passed.
            if (isInitialised) OnInitComplete(string.Empty);
            else MoPubManager.OnSdkInitializedEvent += OnInitComplete;

            TryLoadBannerPlugins();
        }

        private void TryLoadBannerPlugins()
        {
            var placementData = config.GetAdPlacementData(AdPlacement.Banner);
            if (placementData != null && !isPluginInitialized)
            {
                MoPubAndroid.LoadBannerPluginsForAdUnits(new[] {placementData.ID});
                isPluginInitialized = true;
            }
        }

        private void OnInitComplete(string adUnitID)
        {
            // Each instance adds its own handlers, so with several instances every SDK event
            // reaches all of them.
            MoPubManager.OnAdLoadedEvent += OnAdLoadedEvent;
            MoPubManager.OnAdFailedEvent += OnAdFailedEvent;
            MoPubManager.OnAdClickedEvent += OnAdClickedEvent;
            MoPubManager.OnAdExpandedEvent += OnAdExpandedEvent;
            MoPubManager.OnAdCollapsedEvent += OnAdCollapsedEvent;
        }


        void IBannerAdsProviderService.CreateBanner(AdPlacement placement)
        {
            if (!isPluginInitialized) return;

            // Expects config to hold data for this placement. Its ID is the ad unit ID that the
            // SDK uses.
            var id = config.GetAdPlacementData(placement).ID;
            MoPubAndroid.CreateBanner(id, MoPubBase.AdPosition.BottomCenter);
        }

        void IBannerAdsProviderService.DestroyBanner(AdPlacement placement)
        {
            if (!isPluginInitialized) return;

            var id = config.GetAdPlacementData(placement).ID;
            MoPubAndroid.DestroyBanner(id);
        }

        private void OnAdLoadedEvent(string adUnitId, float height)
        {
            // The offset is the safe area's y plus the scaled height. For example, a safe-area y
            // of 0, a height of 50 and a scale factor of 2 give 100.
            OnBannerShow.Dispatch(Screen.safeArea.y + height * DeviceDisplay.ScaleFactor);
            Debug.LogFormat("OnAdLoadedEvent: {0}, {1}", adUnitId, height);
        }

        private void OnAdCollapsedEvent(string adUnitId)
        {
            Debug.LogFormat("OnAdCollapsedEvent: {0}", adUnitId);
        }

        private void OnAdExpandedEvent(string adUnitId)
        {
            Debug.LogFormat("OnAdExpandedEvent: {0}", adUnitId);
        }

        private void OnAdClickedEvent(string adUnitId)
        {
            OnBannerClick.Dispatch();
            Debug.LogFormat("OnAdClickedEvent: {0}", adUnitId);
        }

        private void OnAdFailedEvent(string adUnitId, string errorMsg)
        {
            // Only logs the failure; nothing retries the banner here.
            Debug.LogFormat("OnAdFailedEvent: {0}, {1}", adUnitId, errorMsg);
        }
    }
}
