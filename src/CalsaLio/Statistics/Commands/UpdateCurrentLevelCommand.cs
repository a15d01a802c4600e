/*
 * Writes the int injected into currentLevel to the lifetime statistics' CurrentLevel each time the
 * command executes.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    public class UpdateCurrentLevelCommand : HCommand
    {
        [Inject]
        private int currentLevel { get; set; }
		
        [Inject] private ILifetimeStatistics lifetimeStatistics;

        public override void Execute() => lifetimeStatistics.CurrentLevel = currentLevel;
	}
}
