/*
 * Logs letters, tagged st1=menu, on each click of the button.
 */
namespace CalsaLio.Analytics.Mediators.LetterQuest
{
    public class LettersButtonAnalyticsMediator : ButtonAnalyticsMediatorBase
    {
        protected override string EventName => "letters";
    }
}
