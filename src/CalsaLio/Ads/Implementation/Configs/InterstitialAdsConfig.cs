/*
 * Config asset for interstitial pacing. It holds separate thresholds for the first ad and for
 * later ads, a switch that chooses which last-ad mark the thresholds count from, and on/off flags
 * for the death and restart placements.
 */
using System;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Ads.Implementation.Configs {
    [CreateAssetMenu(fileName = "InterstitialAdsConfig", menuName = "CalsaLio/Ads/InterstitialAdsConfig")]
    public class InterstitialAdsConfig : AbstractConfig {
        [SerializeField] private InterstitialShowParameters firstAdShowParameters;
        [SerializeField] private InterstitialShowParameters nextAdsShowParameters;
        /// <summary>
        /// When true, InterstitialsDisplayModel counts time and deaths from the last ad of any
        /// kind. When false, it counts from the last interstitial only.
        /// </summary>
        [SerializeField] private bool                       allAdsResetCounter    = true;

        [SerializeField] private bool isDeathAdEnabled   = true;
        [SerializeField] private bool isRestartAdEnabled = true;

        public InterstitialShowParameters FirstAdShowParameters => firstAdShowParameters;
        public InterstitialShowParameters NextAdsShowParameters => nextAdsShowParameters;
        public bool AllAdsResetCounter => allAdsResetCounter;

        public bool IsDeathAdEnabled => isDeathAdEnabled;
        public bool IsRestartAdEnabled => isRestartAdEnabled;
    }

    /// <summary>
    /// InterstitialsDisplayModel applies both thresholds together. The time gap must exceed
    /// TimeBeforeAdShown, while the count gap need only equal DeathsAndLevelsBeforeAdShown.
    /// </summary>
    [Serializable] public struct InterstitialShowParameters {
        [SerializeField] private float timeBeforeAdShown;
        [SerializeField] private int   deathsBeforeAdShown;

        public float TimeBeforeAdShown => timeBeforeAdShown;
        public int DeathsAndLevelsBeforeAdShown => deathsBeforeAdShown;
    }
}
