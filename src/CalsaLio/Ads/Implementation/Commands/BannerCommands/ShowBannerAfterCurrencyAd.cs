using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.Ads.Implementation.Commands.BannerCommands {
    /// <summary>
    /// Brings the banner back after a currency ad, which leaves the player on the same screen.
    /// </summary>
    public class ShowBannerAfterCurrencyAd : HCommand {
        [Inject] private AdResultData     adResult;
        [Inject] private IAdsEnabledModel ads;

        public override void Execute() {
            if (adResult.placement == AdPlacement.Currency) {
                ads.CreateBanner();
            }
        }
    }
}
