using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.Config;
using CalsaLio.Strange;

namespace CalsaLio.Ads.Implementation.Commands.BannerCommands {
    /// <summary>
    /// On entering a game phase, makes the banner when the banner config allows it there, or takes
    /// it away.
    /// </summary>
    public abstract class BannerPhaseCommand : HCommand {
        [Inject] private IAdsEnabledModel ads;
        [Inject] private IConfigService   configService;

        protected abstract bool IsAllowed(BannerAdConfig.BannerPlaces places);

        public override void Execute() {
            var config = configService.GetConfig<BannerAdConfig>();
            if (config.Enabled && IsAllowed(config.Places)) {
                ads.CreateBanner();
            } else {
                ads.DestroyBanner();
            }
        }
    }

    public class StartPhaseBannerCommand : BannerPhaseCommand {
        protected override bool IsAllowed(BannerAdConfig.BannerPlaces places) => places.startPhase;
    }

    public class GameplayPhaseBannerCommand : BannerPhaseCommand {
        protected override bool IsAllowed(BannerAdConfig.BannerPlaces places) => places.gameplayPhase;
    }

    public class ContinuePhaseBannerCommand : BannerPhaseCommand {
        protected override bool IsAllowed(BannerAdConfig.BannerPlaces places) => places.continueButtonPhase;
    }

    public class PausePhaseBannerCommand : BannerPhaseCommand {
        protected override bool IsAllowed(BannerAdConfig.BannerPlaces places) => places.pausePhase;
    }

    public class ResultPhaseBannerCommand : BannerPhaseCommand {
        protected override bool IsAllowed(BannerAdConfig.BannerPlaces places) => places.resultPhase;
    }
}
