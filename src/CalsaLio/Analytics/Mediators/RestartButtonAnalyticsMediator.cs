/*
 * Gives the shared button analytics base the event name restart.
 */
namespace CalsaLio.Analytics.Mediators
{
    public class RestartButtonAnalyticsMediator : ButtonAnalyticsMediatorBase
    {
        protected override string EventName => "restart";
    }
}
