/*
 * Attaches an analytics mediator to each of several gameplay UI views and registers two analytics
 * models as singletons. RedirectLinkButton is bound with BindView, and the other views are reached
 * through GetMediationBinding. Five of these views, RestartButton, SettingsButton,
 * CustomizationButton, ContinueButton and SkipContinueButton, also get their main mediators in
 * BindBottomBarCommand.
 */
using CalsaLio.Analytics.Mediators;
using CalsaLio.Analytics.Mediators.LetterQuest;
using CalsaLio.Analytics.Models;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.GameplayUI.Leaderboards;
using CalsaLio.GameplayUI.RedirectLinks;
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.LetterCollection.Implementation.View.Buttons;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.GameplayUI
{
    public class BindGameplayUIAnalyticsCommand : HBindCommand
    {
        public override void Execute()
        {
            // With singleton bindings, every mediator that injects ContinueAnalyticsModel or
            // RateButtonAnalyticsModel shares one instance of it.
            injectionBinder.Bind<ContinueAnalyticsModel>().ToSingleton();
            injectionBinder.Bind<RateButtonAnalyticsModel>().ToSingleton();

            mediationBinder.GetMediationBinding<RestartButton>()
                .ToMediator<RestartButtonAnalyticsMediator>();

            mediationBinder.GetMediationBinding<CurrencyBonusButton>()
                .ToMediator<CurrencyBonusAnalyticsMediator>();

            mediationBinder.GetMediationBinding<LeaderboardButton>()
                .ToMediator<LeaderboardButtonAnalyticsMediator>();

            mediationBinder.GetMediationBinding<SettingsButton>()
                .ToMediator<SettingsButtonAnalyticsMediator>();

            mediationBinder.GetMediationBinding<CustomizationButton>()
                .ToMediator<CustomizationButtonAnalyticsMediator>();

            mediationBinder.GetMediationBinding<LettersButton>()
                .ToMediator<LettersButtonAnalyticsMediator>();

            mediationBinder.GetMediationBinding<ContinueButton>()
                .ToMediator<ContinueAnalyticsMediator>();

            mediationBinder.GetMediationBinding<SkipContinueButton>()
                .ToMediator<SkipContinueAnalyticsMediator>();

            mediationBinder.BindView<RedirectLinkButton>()
                .ToMediator<RedirectLinkAnalyticsMediator>();
            
            mediationBinder.GetMediationBinding<RaterButton>()
                .ToMediator<RateButtonAnalyticsMediator>();
        }
    }
}
