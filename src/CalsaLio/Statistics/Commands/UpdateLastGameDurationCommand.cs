/*
 * The duration is unscaled time minus the recorded start. For example, a start of 30.0 and a
 * current time of 95.5 give 65.5. The start time must be recorded first.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Statistics.Commands
{
    public class UpdateLastGameDurationCommand : HCommand
    {
        [Inject] private ISessionStatistics sessionStatistics;

        public override void Execute() => sessionStatistics.LastGameDuration = Time.unscaledTime - sessionStatistics.LastGameStartTime;
    }
}
