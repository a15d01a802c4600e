using CalsaLio.Ads.API.Data;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Ads.Implementation.Commands {
    /// <summary>
    /// Counts every ad that was shown, whether watched to the end or skipped.
    /// </summary>
    public class IncrementAdsDisplayedCountCommand : HCommand {
        [Inject] private AdResultData        adResult;
        [Inject] private ILifetimeStatistics lifetimeStatistics;

        public override void Execute() {
            if (adResult.result != AdResult.Failed) {
                lifetimeStatistics.AdsDisplayedCount += 1;
            }
        }
    }
}
