using UnityEngine;

namespace CalsaLio.Statistics.Implementation
{
    /// <summary>
    /// The deaths-and-levels count at the last ad of each type, for the current session.
    /// </summary>
    public class AdsDeathsAndLevelsStatistics
    {
        public int LastInterstitialCount { get; set; }
        public int LastRewardedCount { get; set; }

        /// <summary>
        /// The latest of the two, e.g. 5 and 3 give 5.
        /// </summary>
        public int LastAdDeathsAndLevelsCount => Mathf.Max(LastRewardedCount, LastInterstitialCount);
        
        public override string ToString()
        {
            return 
                $"LastInterstitialAdDeathsCount: {LastInterstitialCount}\n" +
                $"LastRewardedAdDeathsCount: {LastRewardedCount}"; 
        }
    }
}
