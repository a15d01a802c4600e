/*
 * Drives the editor test panel from ad signals. A show signal from the editor provider opens the
 * panel for its placement, and any completion closes it. The panel starts hidden on registration,
 * and both listeners are detached on removal.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Implementation.Services;
using CalsaLio.Strange;

namespace CalsaLio.Ads.Implementation.EditorAds {
    public class EditorAdMediator : HMediator<EditorAdView> {
        [Inject] private OnAdShowSignal    onAdShowSignal;
        [Inject] private OnAdCompleteSignal onAdCompleteSignal;

        public override void OnRegister() {
            onAdShowSignal.AddListener(ShowAd);
            onAdCompleteSignal.AddListener(OnAdComplete);
            View.Hide();
        }

        private void ShowAd(AdShowData data) {
            // Shows from other providers are ignored, so real providers never open the test panel.
            if (data.provider == EditorFullscreenAdsService.EDITOR_PROVIDER_ID) {
                View.Show(data.placement);
            }
        }

        /// <summary>
        /// Hides on every completion, whatever the placement or provider.
        /// </summary>
        private void OnAdComplete(AdResultData data) {
            View.Hide();
        }

        public override void OnRemove() {
            onAdShowSignal.RemoveListener(ShowAd);
            onAdCompleteSignal.RemoveListener(OnAdComplete);
        }
    }
}
