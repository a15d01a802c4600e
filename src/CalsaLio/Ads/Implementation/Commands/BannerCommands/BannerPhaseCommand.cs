using System;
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

        /// <summary>
        /// The phase the game entered last, which an ad that leaves the player where they were
        /// goes back to.
        /// </summary>
        protected static Func<BannerAdConfig.BannerPlaces, bool> CurrentPhase = places => places.startPhase;

        protected abstract bool IsAllowed(BannerAdConfig.BannerPlaces places);

        public override void Execute() {
            CurrentPhase = IsAllowed;
            ApplyPhase();
        }

        protected void ApplyPhase() {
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
