/*
 * Banner controls; the phase commands create or destroy the banner through these.
 */
namespace CalsaLio.Ads.API.Models {
    public interface IBannerAdsModel {
        void SetConsent(bool consent);
        void CreateBanner();
        void DestroyBanner();
        void ResetCallbacks();
    }
}
