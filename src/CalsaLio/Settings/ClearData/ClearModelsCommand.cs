/*
 * Resets injected services during a data clear. Analytics data is cleared only when the analytics
 * service also implements IClearData; then configs are reset and fullscreen ad callbacks are
 * dropped.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings.ClearData
{
    public class ClearModelsCommand : HCommand
    {
        [Inject] private Analytics.IAnalyticsService analyticsService;
        [Inject] private Config.IConfigService configService;
        [Inject] private Ads.API.Models.IFullscreenAdsModel fullscreenAdsModel;

        public override void Execute()
        {
            if (analyticsService is Analytics.IClearData analytics)
                analytics.ClearData();
			
            configService.ResetConfigs();
            fullscreenAdsModel.ResetCallbacks();
        }
    }
}
