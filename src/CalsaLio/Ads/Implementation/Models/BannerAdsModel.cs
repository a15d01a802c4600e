/*
 * Turns banner provider events into signals, tagging show and click with the Banner placement and
 * the provider's ID. The constructor attaches the handlers. ResetCallbacks destroys the banner and
 * detaches them, after which provider events no longer reach the signals.
 */
using CalsaLio.Ads.Implementation.Services;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;

namespace CalsaLio.Ads.Implementation.Models {
    public class BannerAdsModel : IBannerAdsModel {
        [Inject] private BannerShowSignal  bannerShowSignal;
        [Inject] private BannerClickSignal bannerClickSignal;
        [Inject] private BannerHideSignal  bannerHideSignal;

        private readonly IBannerAdsProviderService service;

        public BannerAdsModel(IBannerAdsProviderService adsProviderService) {
            service = adsProviderService;
            service.OnBannerShow  += OnBannerShow;
            service.OnBannerClick += OnBannerClick;
            service.OnBannerHide += OnBannerHide;
        }

        private void OnBannerShow(float height) {
            // The height the provider reports travels with the show signal;
            // FittingPositionForBannerMediator moves its view by this amount.
            bannerShowSignal.Dispatch(new AdShowData(AdPlacement.Banner, service.ProviderID), height);
        }

        private void OnBannerClick() {
            bannerClickSignal.Dispatch(new AdShowData(AdPlacement.Banner, service.ProviderID));
        }

        private void OnBannerHide() {
            bannerHideSignal.Dispatch();
        }

        public void SetConsent(bool consent) {
            service.SetConsent(consent);
        }

        public void ResetCallbacks() {
            // Destroys the banner before detaching, so a hide the provider raises during
            // destruction is still relayed.
            if (service != null) {
                service.DestroyBanner(AdPlacement.Banner);
                service.OnBannerHide -= OnBannerHide;
                service.OnBannerShow  -= OnBannerShow;
                service.OnBannerClick -= OnBannerClick;
            }
        }

        public void CreateBanner() {
            service.CreateBanner(AdPlacement.Banner);
        }

        public void DestroyBanner() {
            service.DestroyBanner(AdPlacement.Banner);
            // Hide is signalled here as well as from the provider's own event, so listeners hear
            // it even from a provider that raises no hide. With one that does, the signal may
            // arrive twice.
            bannerHideSignal.Dispatch();
        }
    }
}
