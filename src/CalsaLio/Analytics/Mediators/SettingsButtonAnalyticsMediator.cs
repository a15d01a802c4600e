/*
 * Gives the shared button analytics base the event name settings.
 */
namespace CalsaLio.Analytics.Mediators
{
    public class SettingsButtonAnalyticsMediator : ButtonAnalyticsMediatorBase
    {
        protected override string EventName => "settings";
    }
}
