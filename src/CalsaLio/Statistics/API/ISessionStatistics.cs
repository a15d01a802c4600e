/*
 * Settable figures of the current session, plus two read-only ad statistics objects whose types
 * come from the implementation namespace.
 */
using CalsaLio.Statistics.Implementation;

namespace CalsaLio.Statistics.API
{
    /// <summary>
    /// Figures of the running session.
    /// </summary>
    public interface ISessionStatistics
    {
        float LastGameStartTime { get; set; }
        float LastGameDuration { get; set; }
        int GamesPlayed { get; set; }
        /// <summary>
        /// BindGameFlowCommand runs IncrementDeathsAndLevelsCommand on both GameLostSignal and
        /// EndLevelSignal.
        /// </summary>
        int DeathsAndLevelsCount { get; set; }
        int CurrentStage { get; set; }
        AdsDeathsAndLevelsStatistics AdsDeathsAndLevelsStatistics { get; }
        AdsTimeStatistics AdsTimeStatistics { get; }
    }
}
