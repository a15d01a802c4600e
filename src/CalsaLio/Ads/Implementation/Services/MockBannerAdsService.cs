/*
 * Banner provider that does nothing. Its event accessors discard handlers, so subscriptions have
 * no effect, no banner signals arise, and creating or destroying a banner changes nothing.
 */
using CalsaLio.Ads.API.Data;
using JetBrains.Annotations;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services {
    [UsedImplicitly]
    public class MockBannerAdsService : IBannerAdsProviderService {
        private const string PROVIDER_ID   = "mockBanner";

        public string ProviderID => PROVIDER_ID;

        public void SetConsent(bool consent) {}
        public event UnityAction<float> OnBannerShow  { add {} remove { } }
        public event UnityAction        OnBannerClick { add {} remove { } }
        public event UnityAction        OnBannerHide  { add {} remove { } }
        public void CreateBanner(AdPlacement placement) {}

        public void DestroyBanner(AdPlacement placement) {}
    }
}
