/*
 * Logs each rate-button click with a running count of clicks.
 */
using CalsaLio.Analytics.Models;

namespace CalsaLio.Analytics.Mediators
{
    public class RateButtonAnalyticsMediator : ButtonAnalyticsMediatorBase
    {
        [Inject] private RateButtonAnalyticsModel rateAnalytics;

        protected override string EventName => "rate";

        /// <summary>
        /// The pre-increment raises the model's Clicks first, so the first click logs
        /// rate_clicks=1.
        /// </summary>
        protected override AnalyticsEvent AddParameters(AnalyticsEvent analyticsEvent) =>
            analyticsEvent.Parameter("rate_clicks", ++rateAnalytics.Clicks);
    }
}
