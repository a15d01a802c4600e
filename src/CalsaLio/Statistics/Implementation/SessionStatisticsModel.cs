using CalsaLio.Statistics.API;
using JetBrains.Annotations;

namespace CalsaLio.Statistics.Implementation
{
    /// <summary>
    /// This class is responsible for getting and tracking session statistics for the game
    /// </summary>
    [UsedImplicitly]
    public class SessionStatisticsModel : ISessionStatistics
    {
        /// <summary>
        /// Not saved; these reset every session.
        /// </summary>
        private readonly AdsDeathsAndLevelsStatistics adsDeathsAndLevelsStatistics = new AdsDeathsAndLevelsStatistics();
        private readonly AdsTimeStatistics adsTimeStatistics = new AdsTimeStatistics();
		
        /// <summary>
        /// In unscaled seconds since startup.
        /// </summary>
        public float LastGameStartTime { get; set; }
        public float LastGameDuration { get; set; }
        public int GamesPlayed { get; set; }
        public int DeathsAndLevelsCount { get; set; }

        public int CurrentStage { get; set; }
        
        /// <summary>
        /// Ad deaths and levels statistics grouped by ad type
        /// </summary>
        public AdsDeathsAndLevelsStatistics AdsDeathsAndLevelsStatistics => adsDeathsAndLevelsStatistics;
		
        /// <summary>
        /// Ad time statistics grouped by ad type
        /// </summary>
        public AdsTimeStatistics AdsTimeStatistics => adsTimeStatistics;
    }
}
