/*
 * Gives the shared button analytics base the event name skip_continue.
 */
namespace CalsaLio.Analytics.Mediators
{
    public class SkipContinueAnalyticsMediator : ButtonAnalyticsMediatorBase
    {
        protected override string EventName => "skip_continue";
    }
}
