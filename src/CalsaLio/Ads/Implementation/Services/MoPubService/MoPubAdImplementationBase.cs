/*
 * Tracks which MoPub fullscreen ad units are loaded and keeps one retrying load loop per ad unit.
 * Subclasses supply showing, placement matching, callback wiring and the SDK request call. This
 * base maps placements to ad unit IDs through the stored config and records readiness in an
 * AdsPlacementsStatus. It also re-raises completion and click results as its own events. Load must
 * run before any method that reads config. RequestAd starts at most one coroutine per ad unit, and
 * that coroutine requests every three seconds until OnAdLoaded marks the unit ready.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Ads.API;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services.MoPubService
{
    internal abstract class MoPubAdImplementationBase
    {
        /// <summary>
        /// Seconds between repeated requests, and also the first wait when RequestAd gets a
        /// negative delay.
        /// </summary>
        private const float DELAY_BETWEEN_FAILED_REQUESTS = 3;
        protected readonly AdsPlacementsStatus adsPlacementsStatus;
        protected AdsProviderConfig               config;
        /// <summary>
        /// Holds the running request coroutine for each ad unit ID. The entry is removed when the
        /// loop ends, which lets a later RequestAd start a new one.
        /// </summary>
        private readonly Dictionary<string, Coroutine> requestCoroutines = new Dictionary<string, Coroutine>();
        protected string[] loadedPlacementIDs;

        protected MoPubAdImplementationBase()
        {
            adsPlacementsStatus = new AdsPlacementsStatus();
        }

        public event UnityAction<AdResultData> OnAdComplete;
        public event UnityAction<AdShowData>   OnAdClick;
        protected    string         ProviderID => "mopub";

        public abstract bool TryShowAd(AdPlacement placement);

        public abstract bool CanHandlePlacement(AdPlacement placement);

        public virtual void Load(AdsProviderConfig config)
        {
            this.config = config;
        }

        public abstract void InitPlacement(string adUnitID);

        public abstract void AttachCallbacks();

        /// <summary>
        /// Placements with no data in config are dropped, so the result can be shorter than the
        /// input. Order follows the arguments, for example (Death, Restart) with only Restart
        /// configured gives one ID.
        /// </summary>
        protected string[] GetPlacementsIDs(params AdPlacement[] placements)
        {
            var ids = new List<string>(placements.Length);
            foreach (var placement in placements)
            {
                var data = this.config.GetAdPlacementData(placement);
                if (data != null) ids.Add(data.ID);
            }
            return ids.ToArray();
        }

        [CanBeNull]
        protected static string GetAdUnitID(AdsProviderConfig config, AdPlacement placement)
        {
            return config.GetAdPlacementData(placement)?.ID;
        }

        /// <summary>
        /// Returns null when no configured placement has this ad unit ID.
        /// </summary>
        protected static AdPlacement? GetPlacement(AdsProviderConfig config, string adUnitID)
        {
            return config.GetAdPlacementData(adUnitID)?.Placement;
        }

        /// <summary>
        /// Marking the unit ready is what ends its RequestVideoAd loop at the loop's next check.
        /// </summary>
        protected void OnAdLoaded(string adUnitID)
        {
            Debug.LogFormat("[MoPubAdImplementationBase] On ad loaded {0}", adUnitID);
            adsPlacementsStatus.SetStatus(adUnitID, true);
        }

        public virtual bool IsAdReady(AdPlacement placement)
        {
            return adsPlacementsStatus.GetStatus(this.config, placement);
        }

        protected void CompleteAd(AdResultData result)
        {
            OnAdComplete.Dispatch(result);
        }

        protected void ClickAd(AdShowData data)
        {
            OnAdClick.Dispatch(data);
        }

        /// <summary>
        /// Returns at once while a coroutine for this unit is recorded, so repeated calls never
        /// stack loops. A delay of -1 becomes 3 seconds, while 0 requests right after a zero-second
        /// wait.
        /// </summary>
        protected void RequestAd(string adUnitID, float secondsToWait = -1)
        {
            if (requestCoroutines.ContainsKey(adUnitID) && requestCoroutines[adUnitID] != null) return;
            var seconds = secondsToWait >= 0 ? secondsToWait : DELAY_BETWEEN_FAILED_REQUESTS;
            requestCoroutines[adUnitID] = CoroutineManager.StartCoroutine(RequestVideoAd(adUnitID, seconds));
        }

        /// <summary>
        /// Readiness is checked before each request, so a unit that loaded during the first wait
        /// sends no request. There is no cap on attempts: the loop runs until the unit is ready.
        /// </summary>
        private IEnumerator RequestVideoAd(string adUnitID, float secondsToWait)
        {
            yield return new WaitForSeconds(secondsToWait);
            while (!
                adsPlacementsStatus.GetStatusByAdUnit(adUnitID))
            {
                Debug.LogFormat("[MoPubAdImplementationBase] Request ad {0}", adUnitID);
                RequestMoPubAd(adUnitID);
                yield return new WaitForSeconds(DELAY_BETWEEN_FAILED_REQUESTS);
            }
            // Removing the entry re-enables RequestAd for this unit.
            if (requestCoroutines.ContainsKey(adUnitID)) requestCoroutines.Remove(adUnitID);
        }

        protected abstract void RequestMoPubAd(string adUnitID);

        /// <summary>
        /// Readiness flag per ad unit ID. An ID that was never set counts as not ready.
        /// </summary>
        protected class AdsPlacementsStatus
        {
            private readonly Dictionary<string, bool> placementStatuses = new Dictionary<string, bool>();

            public void SetStatus(string adUnitID, bool status)
            {
                placementStatuses[adUnitID] = status;
            }

            public bool GetStatus(AdsProviderConfig config, AdPlacement adPlacement)
            {
                var data = config.GetAdPlacementData(adPlacement);
                if (data == null) return false;

                return GetStatusByAdUnit(data.ID);
            }

            public bool GetStatusByAdUnit(string adUnitID)
            {
                // When the ID is absent, FirstOrDefault on the dictionary gives the default pair
                // (null key, false), which IsPlacementReady rejects.
                var pair = placementStatuses.FirstOrDefault(x => x.Key == adUnitID);
                return IsPlacementReady(pair);
            }

            private static bool IsPlacementReady(KeyValuePair<string, bool> pair)
            {
                // True only for a found, non-empty key whose stored value is true.
                return !string.IsNullOrEmpty(pair.Key) && pair.Value;
            }
        }
    }
}
