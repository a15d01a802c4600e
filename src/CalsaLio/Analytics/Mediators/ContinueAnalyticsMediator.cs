/*
 * Logs a continue click with the number of continue offers made so far.
 */
using CalsaLio.Analytics.Models;

namespace CalsaLio.Analytics.Mediators
{
    public class ContinueAnalyticsMediator : ButtonAnalyticsMediatorBase
    {
        [Inject] private ContinueAnalyticsModel continueAnalytics;

        protected override string EventName => "continue";

        /// <summary>
        /// Reads Offers without changing it; CountContinueOfferCommand is what raises it.
        /// </summary>
        protected override AnalyticsEvent AddParameters(AnalyticsEvent analyticsEvent) =>
            analyticsEvent.Parameter("offers", continueAnalytics.Offers);
    }
}
