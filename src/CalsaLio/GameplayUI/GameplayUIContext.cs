/*
 * Sets up the gameplay UI context: color and font mediators, a sequence of bind commands run when
 * the context maps its bindings, and a second sequence run after that. The second sequence starts
 * analytics, sets up cross-promo from config, and starts the banner phase.
 */
using CalsaLio;
using CalsaLio.Analytics.Commands;
using CalsaLio.Ads.ContextBinding;
using CalsaLio.Ads.Implementation.Commands.BannerCommands;
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.GameplayUI.CrossPromo.ContextBinding;
using CalsaLio.GameplayUI.Leaderboards;
using CalsaLio.GameplayUI.RedirectLinks;
using CalsaLio.GameplayUI.Score;
using CalsaLio.GameplayUI.TopBar;
using CalsaLio.LetterCollection.ContextBinding;
using CalsaLio.Strange;
using CalsaLio.Root;
using CalsaLio.Strange.Audio;
using UnityEngine;
using CalsaLio.Economy.Bonuses.Currency.Commands;
using CalsaLio.GameplayUI.Rater.ContextBinding;

namespace CalsaLio.GameplayUI
{
	public class GameplayUIContext : HContext
	{
		public GameplayUIContext(MonoBehaviour view) : base(view) { }

		protected override void mapBindings()
		{
			Debug.Log(@"[GameplayUIContext] mapBindings()");

			mediationBinder.BindView<UIColor>().ToMediator<UIColorMediator>();
			mediationBinder.BindView<UIFont>().ToMediator<UIFontMediator>();

			// Order matters here: BindCrossPromoAnalytics extends the CrossPromoButton binding
			// that BindCrossPromo creates just before it.
			commandBinder.Bind<HMapContextBindingsSignal>()
					.To<BindBottomBarCommand>()
					.To<BindRedirectLinksCommand>()
					.To<BindScoreViewsCommand>()
					.To<BindCurrencyViewsCommand>()
					.To<BindRaterCommand>()
					.To<BindCrossPromo>()
					.To<BindCrossPromoAnalytics>()
					.To<BindLeaderboardsButtonCommand>()
					.To<BindFittingForBannerCommand>()
					.To<BindLettersUICommand>()
					.To<BindRaterCommand>()
					.To<BindTopBarCommand>()
					.To<BindGameplayUIAnalyticsCommand>()
					.InSequence();

			// Runs once bindings exist, so InitCrossPromo can inject the setup model that
			// BindCrossPromo registered.
			commandBinder.Bind<HPostContextBindingsSignal>()
					.To<InitGameStateAnalyticsCommand>()
					.To<InitContinueAnalyticsCommand>()
					.To<InitCrossPromo>()
					.To<StartPhaseBannerCommand>()
					.InSequence();
		}
	}
}
