using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Strange;

namespace CalsaLio.Ads.Implementation.EditorAds {
    /// <summary>
    /// Simulates a provider completion when a test button is clicked.
    /// </summary>
    public class EditorAdButtonMediator : HButtonMediator<EditorAdButton> {
        [Inject] private OnAdCompleteSignal onAdComplete;

        protected override void OnClick() {
            // The provider is "editor", the same value as
            // EditorFullscreenAdsService.EDITOR_PROVIDER_ID.
            AdResultData resultData = new AdResultData(View.Placement, View.Result, "editor");
            onAdComplete.Dispatch(resultData);
        }
    }
}
