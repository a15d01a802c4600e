using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.Ads.Implementation.Models;
using CalsaLio.Config;
using CalsaLio.Strange;

namespace CalsaLio.Ads.Implementation.Commands {
    /// <summary>
    /// Shows the placement's interstitial when it is switched on and the pacing allows it; the
    /// command holds its sequence until the ad ends, or lets it go on at once when none shows.
    /// </summary>
    public abstract class HInterstitialAdCommand : HCommand {
        [Inject] private IConfigService             configService;
        [Inject] private InterstitialsDisplayModel interstitialsDisplay;

        protected abstract AdPlacement AdPlacement { get; }
        protected abstract bool AdEnabled { get; }

        protected InterstitialAdsConfig Config => configService.GetConfig<InterstitialAdsConfig>();

        public override void Execute() {
            if (!AdEnabled) {
                return;
            }

            Retain();
            interstitialsDisplay.TryShowAd(AdPlacement, Release);
        }
    }
}
