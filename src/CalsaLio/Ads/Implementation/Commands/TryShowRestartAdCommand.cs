/*
 * Supplies the interstitial base command with the Restart placement and the config's restart-ad
 * flag as its enable check.
 */
using CalsaLio.Ads.API.Data;

namespace CalsaLio.Ads.Implementation.Commands {
    public class TryShowRestartAdCommand : HInterstitialAdCommand {
        protected override AdPlacement AdPlacement => AdPlacement.Restart;

        protected override bool AdEnabled => Config.IsRestartAdEnabled;
    }
}
