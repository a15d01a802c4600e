/*
 * On click, dispatches an ad-complete signal with the button's placement and result, tagged with
 * the editor provider ID, as though a real ad had ended that way.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Implementation.Services;
using CalsaLio.Strange;

namespace CalsaLio.Ads.Implementation.EditorAds {
    public class EditorAdButtonMediator : HButtonMediator<EditorAdButton> {
        [Inject] private OnAdCompleteSignal onAdComplete;

        protected override void OnClick() {
            onAdComplete.Dispatch(new AdResultData(View.Placement, View.Result, EditorFullscreenAdsService.EDITOR_PROVIDER_ID));
        }
    }
}
