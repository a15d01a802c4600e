/*
 * Stamps the session's current death-and-level count as the mark of the last ad, kept separately
 * for interstitial and rewarded placements. A placement that reports as both kind updates both
 * marks. Later gaps are measured as the current count minus these marks.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Ads.Implementation.Commands {
    public class UpdateLastAdDeathCommand : HCommand {
        [Inject] private AdResultData adResult;
        [Inject] private ISessionStatistics sessionStatistics;

        public override void Execute() {
            if (adResult.placement.IsInterstitial()) {
                sessionStatistics.AdsDeathsAndLevelsStatistics.LastInterstitialCount = sessionStatistics.DeathsAndLevelsCount;
            }

            if (adResult.placement.IsRewarded()) {
                sessionStatistics.AdsDeathsAndLevelsStatistics.LastRewardedCount = sessionStatistics.DeathsAndLevelsCount;
            }
        }
    }
}
