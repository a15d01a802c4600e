/*
 * Shifts a UI element vertically by the banner's reported height when a banner shows and restores
 * it when the banner hides.
 */
using CalsaLio.Ads.API.Signals;
using CalsaLio.Strange;
using CalsaLio.Utils.UI;

namespace CalsaLio.Ads.Implementation.Mediators {
    class FittingPositionForBannerMediator : HMediator<VerticalPositionChanger> {
        [Inject] private BannerShowSignal bannerShowSignal;
        [Inject] private BannerHideSignal bannerHideSignal;

        public override void OnRegister() {
            bannerShowSignal.AddListener(BannerShow);
            bannerHideSignal.AddListener(BannerHide);
        }

        private void BannerHide() {
            View.UndoMovement();
        }

        private void BannerShow(API.Data.AdShowData adShowData, float height) {
            // Undoing first keeps repeated show events from stacking. Two shows of 50 leave the
            // element moved by 50, not 100.
            View.UndoMovement();
            View.MoveVerticalBy(height);
        }

        public override void OnRemove() {
            bannerShowSignal.RemoveListener(BannerShow);
            bannerHideSignal.RemoveListener(BannerHide);
        }
    }
}
