/*
 * Routes fullscreen ad calls to the first shared implementation that accepts the placement,
 * checking interstitial before rewarded. The constructor loads config into each implementation and
 * moves event subscriptions from the previous service to itself, so only the newest instance
 * relays completion and click events. After SDK initialisation, or at once if it is already done,
 * it attaches SDK callbacks. It then initialises every configured placement that an implementation
 * handles, which starts loading those ads.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Ads.API;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services.MoPubService
{
    [UsedImplicitly]
    public class MoPubFullScreenAdsService : MoPubServiceBase, IFullscreenAdsProviderService
    {
        /// <summary>
        /// Static, so every service instance shares these implementations; each new service calls
        /// Load and takes their events over from the service before it.
        /// </summary>
        private static readonly List<MoPubAdImplementationBase> fullscreenImplementations =
            new List<MoPubAdImplementationBase>
            {
                new MoPubInterstitialImplementation(),
                new MoPubRewardedImplementation()
            };

        /// <summary>
        /// The most recently constructed service, kept so the next constructor can unhook this
        /// one's handlers.
        /// </summary>
        private static MoPubFullScreenAdsService activeService;

        public MoPubFullScreenAdsService(AdsProviderConfig config, bool consent)
            : base(config, consent)
        {
            if (isInitialised) OnInitComplete(string.Empty);
            else                           MoPubManager.OnSdkInitializedEvent += OnInitComplete;

            foreach (var implementation in fullscreenImplementations)
            {
                implementation.Load(config);
                if (activeService != null)
                {
                    // Removal works because the delegate matches by both the target instance and
                    // the method, so only the old service's handlers are removed.
                    implementation.OnAdComplete -= activeService.CompleteAd;
                    implementation.OnAdClick -= activeService.ClickAd;
                }
                implementation.OnAdComplete += CompleteAd;
                implementation.OnAdClick += ClickAd;
            }
            activeService = this;
        }

        public event UnityAction<AdResultData> OnAdComplete;
        public event UnityAction<AdShowData>   OnAdClick;


        private void CompleteAd(AdResultData result)
        {
            OnAdComplete.Dispatch(result);
        }

        private void ClickAd(AdShowData data)
        {
            OnAdClick.Dispatch(data);
        }

        [CanBeNull]
        private MoPubAdImplementationBase GetImplementationForPlacement(AdPlacement placement)
        {
            // List order decides ties, so interstitial wins over rewarded if both accept a
            // placement.
            return fullscreenImplementations.FirstOrDefault(x => x.CanHandlePlacement(placement));
        }

        public bool IsAdReady(AdPlacement placement)
        {
            // Before the SDK is initialised this reports false, whatever the stored status says.
            if (!MoPubAndroid.IsSdkInitialized) return false;

            var implementation = GetImplementationForPlacement(placement);
            if (implementation == null) return false;

            return implementation.IsAdReady(placement);
        }

        /// <summary>
        /// Has no SDK check of its own; readiness is left to the implementation's TryShowAd.
        /// </summary>
        public bool TryShowAd(AdPlacement placement)
        {
            var implementation = GetImplementationForPlacement(placement);
            if (implementation == null) return false;

            return implementation.TryShowAd(placement);
        }

        private void OnInitComplete(string adUnitID)
        {
            // Callbacks go first so the handlers are in place before any request started by
            // InitPlacements can report back.
            AttachCallbacks();
            InitPlacements();
        }

        private void AttachCallbacks()
        {
            foreach (var implementation in fullscreenImplementations)
            {
                implementation.AttachCallbacks();
            }
        }

        private void InitPlacements()
        {
            // Placements that no implementation accepts are skipped. A repeated ID resets its
            // status, but RequestAd's guard keeps a single loop.
            foreach (var pair in config.Placements)
            {
                var implementation = GetImplementationForPlacement(pair.Placement);
                if (implementation != null)
                    implementation.InitPlacement(pair.ID);
            }
        }
    }
}
