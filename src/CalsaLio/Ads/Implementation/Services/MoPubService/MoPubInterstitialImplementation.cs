/*
 * Handles interstitial placements and keeps each interstitial ad unit loaded. Status goes false at
 * init, on show, after the shown event and on failure, and each of those paths except the show
 * itself queues a new request through RequestAd. The base's OnAdLoaded sets status true when the
 * SDK reports a load. A dismissal reports a Finished result and a click reports a click. An ad
 * unit missing from config maps to the Default placement.
 */
using CalsaLio.Ads.API;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Configs;

namespace CalsaLio.Ads.Implementation.Services.MoPubService
{
    internal class MoPubInterstitialImplementation : MoPubAdImplementationBase
    {
        public override void Load(AdsProviderConfig config)
        {
            base.Load(config);
            // Plugins load only on the first Load that finds IDs, and later Loads keep those IDs
            // even with a new config. If neither Death nor Restart is configured, the array is
            // empty and the next Load tries again.
            if (this.loadedPlacementIDs == null || this.loadedPlacementIDs.Length <= 0)
            {
                loadedPlacementIDs = GetPlacementsIDs(AdPlacement.Death, AdPlacement.Restart);
                MoPubAndroid.LoadInterstitialPluginsForAdUnits(loadedPlacementIDs);
            }
        }

        public override void AttachCallbacks()
        {
            // Detaches first, so a later service attaching again leaves one handler per event.
            MoPubManager.OnInterstitialShownEvent -= OnInterstitialShown;
            MoPubManager.OnInterstitialLoadedEvent -= OnAdLoaded;
            MoPubManager.OnInterstitialFailedEvent -= OnInterstitialFailed;
            MoPubManager.OnInterstitialDismissedEvent -= OnInterstitialDismissed;
            MoPubManager.OnInterstitialClickedEvent -= OnInterstitialClicked;
            MoPubManager.OnInterstitialShownEvent += OnInterstitialShown;
            MoPubManager.OnInterstitialLoadedEvent += OnAdLoaded;
            MoPubManager.OnInterstitialFailedEvent += OnInterstitialFailed;
            MoPubManager.OnInterstitialDismissedEvent += OnInterstitialDismissed;
            MoPubManager.OnInterstitialClickedEvent += OnInterstitialClicked;
        }

        public override bool CanHandlePlacement(AdPlacement placement)
        {
            return placement.IsInterstitial();
        }

        public override void InitPlacement(string adUnitID)
        {
            adsPlacementsStatus.SetStatus(adUnitID, false);
            // A delay of 0 makes the first request follow a zero-second wait instead of the
            // default three seconds.
            RequestAd(adUnitID, 0);
        }

        private void OnInterstitialShown(string adUnitID)
        {
            adsPlacementsStatus.SetStatus(adUnitID, false);
            // After a show, the unit is marked not ready and the next ad is requested after the
            // default three-second wait.
            RequestAd(adUnitID);
        }

        private void OnInterstitialFailed(string adUnitID, string message)
        {
            adsPlacementsStatus.SetStatus(adUnitID, false);
            RequestAd(adUnitID);
        }

        private void OnInterstitialDismissed(string adUnitID)
        {
            var placement = GetPlacement(config, adUnitID);
            // GetPlacement is null for an ad unit missing from config, so the result falls back to
            // the Default placement.
            CompleteAd(new AdResultData(placement ?? AdPlacement.Default, AdResult.Finished, ProviderID));
        }

        private void OnInterstitialClicked(string adUnitID)
        {
            var placement = GetPlacement(config, adUnitID);
            ClickAd(new AdShowData(placement ?? AdPlacement.Default, ProviderID));
        }

        public override bool TryShowAd(AdPlacement placement)
        {
            if (!IsAdReady(placement))
            {
                var id = GetAdUnitID(config, placement);
                // Only requests when config has an ID for the placement. An existing loop for that
                // unit makes this a no-op.
                if (!string.IsNullOrEmpty(id)) RequestAd(id);
                return false;
            }

            ShowAdForPlacement(placement);
            return true;
        }

        protected override void RequestMoPubAd(string adUnitID)
        {
            MoPubAndroid.RequestInterstitialAd(adUnitID, string.Empty, string.Empty);
        }

        private void ShowAdForPlacement(AdPlacement placement)
        {
            var adUnitID = GetAdUnitID(config, placement);
            // Clears readiness before showing, so a second TryShowAd before the shown event
            // returns false and queues a request instead of showing the same ad again.
            adsPlacementsStatus.SetStatus(adUnitID, false);
            if (string.IsNullOrEmpty(adUnitID)) return;

            MoPubAndroid.ShowInterstitialAd(adUnitID);
        }
    }
}
