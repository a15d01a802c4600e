/*
 * Adds one to the lifetime sessions count each time the command executes.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    public class UpdateSessionsCountCommand : HCommand
    {
        [Inject] private ILifetimeStatistics lifetimeStatistics;

        public override void Execute() => lifetimeStatistics.SessionsCount += 1;
    }
}
