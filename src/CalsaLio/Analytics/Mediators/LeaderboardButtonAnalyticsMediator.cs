/*
 * Logs leaderboards, tagged st1=menu, on each click of the button.
 */
namespace CalsaLio.Analytics.Mediators
{
    public class LeaderboardButtonAnalyticsMediator : ButtonAnalyticsMediatorBase
    {
        protected override string EventName => "leaderboards";
    }
}
