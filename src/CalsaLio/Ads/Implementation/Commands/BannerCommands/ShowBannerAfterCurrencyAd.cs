using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Configs;

namespace CalsaLio.Ads.Implementation.Commands.BannerCommands {
    /// <summary>
    /// After a currency ad, which leaves the player on the same screen, the banner is as that
    /// screen's phase has it.
    /// </summary>
    public class ShowBannerAfterCurrencyAd : BannerPhaseCommand {
        [Inject] private AdResultData adResult;

        protected override bool IsAllowed(BannerAdConfig.BannerPlaces places) => CurrentPhase(places);

        public override void Execute() {
            if (adResult.placement == AdPlacement.Currency) {
                ApplyPhase();
            }
        }
    }
}
