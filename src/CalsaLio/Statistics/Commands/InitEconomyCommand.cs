/*
 * Initializes the economy before its statistics, because the statistics Init reads the current
 * soft currency and subscribes to its changes.
 */
using CalsaLio.Economy;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    public class InitEconomyCommand : HCommand
    {
        [Inject] private IEconomyModel economy;
        [Inject] private IEconomyStatistics economyStatistics;

        public override void Execute()
        {
            economy.Init();
            economyStatistics.Init();
        }
    }
}
