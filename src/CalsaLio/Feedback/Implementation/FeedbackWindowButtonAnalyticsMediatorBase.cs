/*
 * Base for the feedback window's button analytics mediators. A subclass passes an event name to
 * LogEvent, which creates the event through the injected factory, tags it with fixed ST1, ST2 and
 * ST3 values and logs it.
 */
using CalsaLio.Analytics;
using CalsaLio.Strange;

namespace CalsaLio.Feedback.Implementation
{
    public abstract class FeedbackWindowButtonAnalyticsMediatorBase : HButtonMediator<HButton>
    {
        [Inject] protected IAnalyticsService analytics;

        [Inject] protected AnalyticsEventFactory factory;

        protected void LogEvent(string eventName)
        {
            analytics.LogEvent(factory
                .CreateEvent(eventName)
                .ST1("menu")
                .ST2("rate")
                .ST3("thumbsdown_window"));
        }
    }
}
