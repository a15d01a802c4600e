/*
 * Exposes lifetime counters for games played, sessions, taps, ads displayed and current level.
 * Each counter is backed by its own IntPP or UIntPP, keyed by a shared prefix plus the field name,
 * with a default of 0. Getters return the wrapper through its implicit conversion, and setters
 * assign the wrapper's Value.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Statistics.Implementation
{
    /// <summary>
    /// This class is responsible for getting and tracking lifetime statistics for the game
    /// </summary>
    [UsedImplicitly]
    public class LifetimeStatisticsModel : ILifetimeStatistics
    {
        /// <summary>
        /// Same prefix as in EconomyStatisticsModel, so a field name used in both classes would
        /// produce the same key.
        /// </summary>
        private const string KEY_BASE = "CalsaLio.Statistics.";

        private readonly IntPP gamesPlayed = new IntPP(KEY_BASE + nameof(gamesPlayed), 0);
        private readonly IntPP sessionsCount = new IntPP(KEY_BASE + nameof(sessionsCount), 0);
        /// <summary>
        /// The only unsigned counter, so TapsCount cannot be negative.
        /// </summary>
        private readonly UIntPP tapsCount = new UIntPP(KEY_BASE + nameof(tapsCount), 0);
        private readonly IntPP adsDisplayedCount = new IntPP(KEY_BASE + nameof(adsDisplayedCount), 0);
        private readonly IntPP currentLevel = new IntPP(KEY_BASE + nameof(currentLevel), 0);
		
        public int GamesPlayed
        {
            get => gamesPlayed;
            set => gamesPlayed.Value = value;
        }

        public int SessionsCount
        {
            get => sessionsCount;
            set => sessionsCount.Value = value;
        }

        public uint TapsCount
        {
            get => tapsCount;
            set => tapsCount.Value = value;
        }

        public int AdsDisplayedCount
        {
            get => adsDisplayedCount;
            set => adsDisplayedCount.Value = value;
        }

        public int CurrentLevel
        {
            get => currentLevel;
            set => currentLevel.Value = value;
        }
    }
}
