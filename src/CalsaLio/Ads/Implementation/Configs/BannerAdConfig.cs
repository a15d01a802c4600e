/*
 * Config asset with a master banner switch and a struct of five booleans, one for each game phase:
 * start, gameplay, continue button, pause and result. Both are set in the asset and read-only to
 * code.
 */
using System;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Ads.Implementation.Configs {
    [CreateAssetMenu(fileName = "BannerAdConfig.asset", menuName = "CalsaLio/Ads/BannerAdConfig")]
    public class BannerAdConfig : AbstractConfig {
        [SerializeField] private bool          enabled;
        [SerializeField] private BannerPlaces  places;

        public bool Enabled => enabled;
        public BannerPlaces Places => places;

        [Serializable] public struct BannerPlaces {
            public bool startPhase;
            public bool gameplayPhase;
            public bool continueButtonPhase;
            public bool pausePhase;
            public bool resultPhase;
        }
    }
}
