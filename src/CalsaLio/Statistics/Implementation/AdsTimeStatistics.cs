/*
 * Holds the times of the last interstitial and the last rewarded ad.
 */
using UnityEngine;

namespace CalsaLio.Statistics.Implementation
{
    public class AdsTimeStatistics
    {
        public float LastInterstitialAdTime { get; set; }
        public float LastRewardedAdTime { get; set; }

        /// <summary>
        /// The later of the two times. For example, 12 and 40 give 40; with no ads shown yet, both
        /// are 0.
        /// </summary>
        public float LastAdTime => Mathf.Max(LastRewardedAdTime, LastInterstitialAdTime);
        
        public override string ToString()
        {
            return
                $"LastInterstitialAdTime: {LastInterstitialAdTime}\n" +
                $"LastRewardedAdTime: {LastRewardedAdTime}"; 
        }
    }
}
