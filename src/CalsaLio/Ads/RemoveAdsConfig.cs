using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Ads {
    /// <summary>
    /// What the purchase that removes ads takes away besides interstitials and the banner.
    /// </summary>
    [CreateAssetMenu(fileName = "RemoveAdsConfig", menuName = "CalsaLio/Ads/RemoveAdsConfig")]
    public class RemoveAdsConfig : AbstractConfig {
        [SerializeField] private bool includeRewardedAds;

        public bool IncludeRewardedAds => includeRewardedAds;
    }
}
