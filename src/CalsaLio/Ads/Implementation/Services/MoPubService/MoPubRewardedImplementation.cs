/*
 * Each rewarded ad unit is kept loaded: its status is set to not ready whenever an ad is shown,
 * fails or is first set up, and a new ad is requested at once. A reward event only marks the unit
 * in a set. When the ad closes, that mark decides the result and is cleared. So AttachCallbacks
 * must run for results to reach CompleteAd, and Load must run before TryShowAd can find a unit.
 */
using System.Collections.Generic;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Configs;

namespace CalsaLio.Ads.Implementation.Services.MoPubService
{
    /// <summary>
    /// Handles the rewarded placements: Continue, Currency and Custom. An ad counts as watched
    /// when its reward came before it closed.
    /// </summary>
    internal class MoPubRewardedImplementation : MoPubAdImplementationBase
    {
        /// <summary>
        /// Units whose reward arrived and whose close has not yet come; each close removes its
        /// unit, so an entry never carries over to the unit's next ad.
        /// </summary>
        private readonly HashSet<string> rewardedAdUnits = new HashSet<string>();

        public override void Load(AdsProviderConfig config)
        {
            base.Load(config);
            // Loads the rewarded plugins only when the base load left no placement ids.
            if (this.loadedPlacementIDs == null || this.loadedPlacementIDs.Length <= 0)
            {
                // The ids of the three rewarded placements.
                loadedPlacementIDs = GetPlacementsIDs(AdPlacement.Continue, AdPlacement.Currency, AdPlacement.Custom);
                MoPubAndroid.LoadRewardedVideoPluginsForAdUnits(loadedPlacementIDs);
            }
        }

        public override void AttachCallbacks()
        {
            // Detaches first, so a later service attaching again leaves one handler per event.
            MoPubManager.OnRewardedVideoLoadedEvent -= OnAdLoaded;
            MoPubManager.OnRewardedVideoShownEvent -= OnRewardedVideoShown;
            MoPubManager.OnRewardedVideoFailedEvent -= OnRewardedVideoFailed;
            MoPubManager.OnRewardedVideoReceivedRewardEvent -= OnRewardedVideoReceivedReward;
            MoPubManager.OnRewardedVideoClosedEvent -= OnRewardedVideoClosed;
            MoPubManager.OnRewardedVideoLoadedEvent += OnAdLoaded;
            MoPubManager.OnRewardedVideoShownEvent += OnRewardedVideoShown;
            MoPubManager.OnRewardedVideoFailedEvent += OnRewardedVideoFailed;
            MoPubManager.OnRewardedVideoReceivedRewardEvent += OnRewardedVideoReceivedReward;
            MoPubManager.OnRewardedVideoClosedEvent += OnRewardedVideoClosed;
        }

        public override bool CanHandlePlacement(AdPlacement placement)
        {
            return placement.IsRewarded();
        }

        public override void InitPlacement(string adUnitID)
        {
            // Marks the unit not ready before asking for its first ad.
            adsPlacementsStatus.SetStatus(adUnitID, false);
            RequestAd(adUnitID, 0);
        }

        private void OnRewardedVideoShown(string adUnitID)
        {
            // Once an ad is showing, the unit is marked not ready and the next ad is requested
            // straight away, so one can load while this one plays.
            adsPlacementsStatus.SetStatus(adUnitID, false);
            RequestAd(adUnitID);
        }

        private void OnRewardedVideoFailed(string adUnitID, string message)
        {
            // A failed ad is handled like a shown one: the unit is marked not ready and a new ad
            // is requested.
            adsPlacementsStatus.SetStatus(adUnitID, false);
            RequestAd(adUnitID);
        }

        private void OnRewardedVideoReceivedReward(string adUnitID, string label, float amount)
        {
            rewardedAdUnits.Add(adUnitID);
        }

        private void OnRewardedVideoClosed(string adUnitID)
        {
            // With a reward and then a close, Remove returns true and the result is Finished; with
            // a close and no reward it is Skipped. Remove also clears the mark for the unit's next
            // ad.
            var result = rewardedAdUnits.Remove(adUnitID) ? AdResult.Finished : AdResult.Skipped;
            // An ad unit with no matching placement is reported as Default.
            CompleteAd(new AdResultData(GetPlacement(config, adUnitID) ?? AdPlacement.Default, result, ProviderID));
        }

        public override bool TryShowAd(AdPlacement placement)
        {
            var adUnitID = GetAdUnitID(config, placement);
            if (!IsAdReady(placement))
            {
                // When no ad is ready, a load is asked for if the placement has a unit; false
                // tells the caller that nothing was shown.
                if (!string.IsNullOrEmpty(adUnitID)) RequestAd(adUnitID);
                return false;
            }

            // The unit is cleared before the show, so a second TryShowAd returns false until the
            // next load.
            adsPlacementsStatus.SetStatus(adUnitID, false);
            MoPubAndroid.ShowRewardedVideo(adUnitID);
            return true;
        }

        protected override void RequestMoPubAd(string adUnitID)
        {
            MoPubAndroid.RequestRewardedVideo(adUnitID);
        }
    }
}
