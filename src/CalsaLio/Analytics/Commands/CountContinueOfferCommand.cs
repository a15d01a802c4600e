/*
 * Runs for each continue offer: it raises the offer count in ContinueAnalyticsModel and logs
 * continue_offer with the new count.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    public class CountContinueOfferCommand : HCommand
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;
        [Inject] private ContinueAnalyticsModel continueAnalytics;

        public override void Execute()
        {
            // The count is raised before logging, so the first offer logs offers=1.
            continueAnalytics.Offers += 1;
            analytics.LogEvent(factory.CreateEvent("continue_offer").Parameter("offers", continueAnalytics.Offers));
        }
    }
}
