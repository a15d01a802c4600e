/*
 * Stamps the last-ad time for rewarded and interstitial placements from the injected ad result.
 * Unscaled time keeps advancing while Time.timeScale is zero, so paused stretches count toward the
 * gap. InterstitialsDisplayModel later subtracts these stamps from the same clock.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Ads.Implementation.Commands {
    public class UpdateLastAdTimeCommand : HCommand {
        [Inject] private AdResultData      adResultData;
        [Inject] private ISessionStatistics sessionStatistics;

        public override void Execute() {
            float currentTime = Time.unscaledTime;

            if (adResultData.placement.IsRewarded()) {
                sessionStatistics.AdsTimeStatistics.LastRewardedAdTime = currentTime;
            }

            if (adResultData.placement.IsInterstitial()) {
                sessionStatistics.AdsTimeStatistics.LastInterstitialAdTime = currentTime;
            }
        }
    }
}
