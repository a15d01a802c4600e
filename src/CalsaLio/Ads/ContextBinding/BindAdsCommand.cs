/*
 * Registers the ads models and the ad and banner signals as cross-context singletons, then maps
 * the ad-show, ad-complete and custom-ad signals to command chains, so every context shares one
 * model and one instance of each signal, and dispatching a signal runs its bound commands.
 */
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Implementation.Commands;
using CalsaLio.Ads.Implementation.Models;
using CalsaLio.Audio.Commands;
using CalsaLio.GameplayUI.Continue.Commands;
using CalsaLio.Strange;
using CalsaLio.Economy.Bonuses.Currency.Commands;
using CalsaLio.Ads.Implementation.Commands.BannerCommands;

namespace CalsaLio.Ads.ContextBinding
{
    public class BindAdsCommand : HBindCommand
    {
        public override void Execute()
        {
            // One AdsEnabledModel instance serves all three interfaces, so fullscreen, banner and
            // enabled state are read and written on the same object.
            injectionBinder
                .Bind<IFullscreenAdsModel>()
                .Bind<IBannerAdsModel>()
                .Bind<IAdsEnabledModel>()
                .To<AdsEnabledModel>()
                .ToSingleton()
                .CrossContext();

            // Singleton binding means mediators and commands in other contexts dispatch and listen
            // on this same signal instance.
            injectionBinder.Bind<OnAdShowSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnAdCompleteSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ShowCustomAdSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnAdClickSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<BannerShowSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<BannerClickSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<BannerHideSignal>().ToSingleton().CrossContext();

            // Showing an ad stops the continue timer, mutes music and hides the banner.
            commandBinder.Bind<OnAdShowSignal>()
                .To<StopContinueTimerCommand>()
                .To<MuteMusicOnAdCommand>()
                .To<HideBannerAdCommand>();

            // Completion updates ad bookkeeping, resumes the continue timer, then tries the
            // continue and currency rewards before restoring music and the banner.
            commandBinder.Bind<OnAdCompleteSignal>()
                .To<UpdateLastAdTimeCommand>()
                .To<UpdateLastAdDeathCommand>()
                .To<IncrementAdsDisplayedCountCommand>()
                .To<ResumeContinueTimerCommand>()
                .To<TryContinueGameplayOnAdCommand>()
                .To<TryCollectCurrencyOnAdCommand>()
                .To<RestoreMusicAfterAdCommand>()
                .To<ShowBannerAfterCurrencyAd>();

            commandBinder.Bind<ShowCustomAdSignal>()
                .To<ShowCustomAdCommand>();
        }
    }
}
