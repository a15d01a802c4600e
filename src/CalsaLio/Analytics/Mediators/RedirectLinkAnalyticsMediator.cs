/*
 * Logs redirect_link, tagged st1=menu, on each click of the button.
 */
namespace CalsaLio.Analytics.Mediators
{
    public class RedirectLinkAnalyticsMediator : ButtonAnalyticsMediatorBase
    {
        protected override string EventName => "redirect_link";
    }
}
