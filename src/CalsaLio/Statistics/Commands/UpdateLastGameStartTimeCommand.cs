/*
 * Records the current unscaled time as the game start, which the duration command later subtracts
 * from the current time.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Statistics.Commands
{
    public class UpdateLastGameStartTimeCommand : HCommand
    {
        [Inject] private ISessionStatistics sessionStatistics;

        public override void Execute() => sessionStatistics.LastGameStartTime = Time.unscaledTime;
    }
}
