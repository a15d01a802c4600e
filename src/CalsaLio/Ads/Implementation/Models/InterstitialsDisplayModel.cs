/*
 * Decides whether an interstitial may show now and runs a continuation afterwards. The first ad of
 * a lifetime uses one set of thresholds and later ads another. Both the seconds and the
 * deaths-and-levels since the last ad must reach their thresholds. If the show goes ahead, the
 * continuation runs on the next ad completion. Otherwise it runs immediately.
 */
using System;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Config;
using CalsaLio.Statistics.API;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Models {
    [UsedImplicitly]
    public class InterstitialsDisplayModel {
        [Inject] protected IFullscreenAdsModel fullscreenAds;
        [Inject] protected IConfigService      configService;
        [Inject] protected ISessionStatistics  sessionStatistics;
        [Inject] protected ILifetimeStatistics lifetimeStatistics;
        
        private InterstitialAdsConfig Config => configService.GetConfig<InterstitialAdsConfig>();
        
        public bool TryShowAd(AdPlacement placement, UnityAction nextAction = null) {
            // Attached before the show attempt, so a completion raised during TryShowAd still runs
            // nextAction. It fires on the next completion of any placement.
            Action<AdResultData> once = adResultData => nextAction.Dispatch();
            fullscreenAds.OnAdComplete.OnceListener += once;

            if (ShouldShowAd() && fullscreenAds.TryShowAd(placement)) {
                return true;
            }

            // On a refused or throttled show, the one-shot listener is detached and nextAction
            // runs directly, so the caller continues on either path.
            fullscreenAds.OnAdComplete.OnceListener -= once;
            nextAction.Dispatch();
            return false;
        }

        private bool ShouldShowAd() {
            // A lifetime ad count of zero selects the first-ad thresholds.
            bool isFirstAd = lifetimeStatistics.AdsDisplayedCount == 0;

            InterstitialShowParameters terms = isFirstAd
                ? Config.FirstAdShowParameters
                : Config.NextAdsShowParameters;

            return ShouldShowAd(terms);
        }

        private bool ShouldShowAd(InterstitialShowParameters showParameters) {
            float currentSecond = GetSecondsFromLastAdViewed();
            // With TimeBeforeAdShown at 60, a last ad at 100 s and a current time of 170 s, the
            // gap of 70 passes. A gap of exactly 60 would not. With a death threshold of 3, a
            // current count of 12 and a last mark of 9, the gap of 3 passes.
            bool shouldShowAd = currentSecond > showParameters.TimeBeforeAdShown;

            int currentDeath = GetDeathsFromLastAdViewed();
            bool shouldShowAdByDeath = currentDeath >= showParameters.DeathsAndLevelsBeforeAdShown;

            return shouldShowAd && shouldShowAdByDeath;
        }

        private float GetSecondsFromLastAdViewed() {
            // Choosing the any-ad mark lets a rewarded ad restart the interstitial countdown.
            float lastAdSecond = Config.AllAdsResetCounter 
                ? sessionStatistics.AdsTimeStatistics.LastAdTime 
                : sessionStatistics.AdsTimeStatistics.LastInterstitialAdTime;
            
            // Uses the same unscaled clock that UpdateLastAdTimeCommand stamps with.
            return Time.unscaledTime - lastAdSecond;
        }

        private int GetDeathsFromLastAdViewed() {
            int lastAdDeath = Config.AllAdsResetCounter 
                ? sessionStatistics.AdsDeathsAndLevelsStatistics.LastAdDeathsAndLevelsCount 
                : sessionStatistics.AdsDeathsAndLevelsStatistics.LastInterstitialCount;
            
            return sessionStatistics.DeathsAndLevelsCount - lastAdDeath;
        }
    }
}
