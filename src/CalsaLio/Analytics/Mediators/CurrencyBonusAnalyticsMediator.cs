/*
 * Logs currency_bonus, tagged st1=menu, on each click of the button.
 */
namespace CalsaLio.Analytics.Mediators
{
    public class CurrencyBonusAnalyticsMediator : ButtonAnalyticsMediatorBase
    {
        protected override string EventName => "currency_bonus";
    }
}
