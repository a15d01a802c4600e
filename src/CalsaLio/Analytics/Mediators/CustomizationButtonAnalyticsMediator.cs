/*
 * Logs customization, tagged st1=menu, on each click of the button.
 */
namespace CalsaLio.Analytics.Mediators
{
    public class CustomizationButtonAnalyticsMediator : ButtonAnalyticsMediatorBase
    {
        protected override string EventName => "customization";
    }
}
