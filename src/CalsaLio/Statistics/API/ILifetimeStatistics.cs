/*
 * Each figure can be read and set; the tap count alone is unsigned.
 */
namespace CalsaLio.Statistics.API
{
    /// <summary>
    /// Figures kept across sessions.
    /// </summary>
    public interface ILifetimeStatistics
    {
        int GamesPlayed { get; set; }
        int SessionsCount { get; set; }
        uint TapsCount { get; set; }
        int AdsDisplayedCount { get; set; }
        /// <summary>
        /// LevelViewMediator shows this value when its view registers.
        /// </summary>
        int CurrentLevel { get; set; }
    }
}
