/*
 * Supplies the interstitial base command with the Death placement and the config's death-ad flag
 * as its enable check.
 */
using CalsaLio.Ads.API.Data;

namespace CalsaLio.Ads.Implementation.Commands {
    public class TryShowDeathAdCommand : HInterstitialAdCommand {
        protected override AdPlacement AdPlacement => AdPlacement.Death;

        protected override bool AdEnabled => Config.IsDeathAdEnabled;
    }
}
