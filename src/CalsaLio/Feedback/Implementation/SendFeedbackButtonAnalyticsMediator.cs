/*
 * On each click of the feedback send button, logs the event "feedback".
 */
namespace CalsaLio.Feedback.Implementation
{
    public class SendFeedbackButtonAnalyticsMediator : FeedbackWindowButtonAnalyticsMediatorBase
    {
        protected override void OnClick()
        {
            LogEvent("feedback");
        }
    }
}
