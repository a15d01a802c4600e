/*
 * Adds one game played to both the lifetime and the session statistics, so the two totals rise
 * together.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    public class UpdateGamesPlayedCommand : HCommand
    {
        [Inject] private ILifetimeStatistics lifetimeStatistics;
        [Inject] private ISessionStatistics sessionStatistics;

        public override void Execute()
        {
            lifetimeStatistics.GamesPlayed += 1;
            sessionStatistics.GamesPlayed += 1;
        }
    }
}
