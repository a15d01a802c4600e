using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    /// <summary>
    /// Logs the button's event, with the player's state, on each click.
    /// </summary>
    public abstract class ButtonAnalyticsMediatorBase : HButtonMediator<HButton>
    {
        [Inject] protected IAnalyticsService analytics;
        [Inject] protected AnalyticsEventFactory factory;

        protected abstract string EventName { get; }

        protected virtual AnalyticsEvent AddParameters(AnalyticsEvent analyticsEvent) => analyticsEvent;

        protected override void OnClick() => analytics.LogEvent(AddParameters(factory.CreateEvent(EventName).ST1("menu")));
    }
}
