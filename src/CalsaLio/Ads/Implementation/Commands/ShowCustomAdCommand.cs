/*
 * Shows a fullscreen ad at the Custom placement and passes an injected callback true only when the
 * ad's result is Finished. The command listens for completions on the fullscreen model and retains
 * itself until a Custom result arrives, then dispatches, unsubscribes and releases. If the model
 * refuses the show, it unsubscribes and releases at once without invoking the callback.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Commands {
    public class ShowCustomAdCommand : HCommand {
        [Inject] private UnityAction<bool>         customAction;
        [Inject] private IFullscreenAdsModel       fullscreenAdsModel;

        public override void Execute() {
            // Subscribe and retain before showing, because a provider may report completion during
            // the show call itself, and Release there must come after Retain.
            fullscreenAdsModel.OnAdComplete.AddListener(OnAdComplete);
            Retain();
            if (!fullscreenAdsModel.TryShowAd(AdPlacement.Custom)) {
                Clean();
                Release();
            }
        }

        private void OnAdComplete(AdResultData resultData) {
            // Completions for other placements are ignored, so the command stays retained and
            // subscribed until a Custom result arrives.
            if (resultData.placement == AdPlacement.Custom) {
                bool isSuccess = resultData.result == AdResult.Finished;
                customAction.Dispatch(isSuccess);
                Clean();
                Release();
            }
        }

        private void Clean() {
            customAction = null;
            fullscreenAdsModel.OnAdComplete.RemoveListener(OnAdComplete);
        }
    }
}
