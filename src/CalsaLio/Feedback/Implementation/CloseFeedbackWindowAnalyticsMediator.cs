/*
 * On each click of the feedback close button, logs the event "later".
 */
namespace CalsaLio.Feedback.Implementation
{
    public class CloseFeedbackWindowAnalyticsMediator : FeedbackWindowButtonAnalyticsMediatorBase
    {
        protected override void OnClick()
        {
            LogEvent("later");
        }
    }
}
