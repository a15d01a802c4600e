/*
 * Config asset holding ad provider settings and an AppLovin SDK key. Of the three provider blocks
 * it serializes, only the MoPub production block is exposed to code, through MoPub.
 */
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Ads.Implementation.Configs {
    [CreateAssetMenu(fileName = "AdsConfig.asset", menuName = "CalsaLio/Ads/AdsConfig")]
    public class AdsConfig : AbstractConfig {
        [Header("MoPub Settings"), SerializeField] private AdsProviderConfig moPubProduction;
        [SerializeField] private AdsProviderConfig moPubSandbox;
        [SerializeField] private AdsProviderConfig unity;
        [SerializeField] private string            appLovinSDKKey;

        public AdsProviderConfig MoPub => moPubProduction;
        public string AppLovinSdkKey => appLovinSDKKey;
    }
}
