/*
 * Decides when the cross-promo button appears: only before gameplay, after enough games this
 * session, and once the model has a ready game. It reacts to the model's load event, slides the
 * button out when gameplay starts, and after the button is hidden or clicked tells the model the
 * game was watched so the next one is prepared.
 */
using DG.Tweening;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.CrossPromo.API;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.GameplayUI.CrossPromo.Implementation
{
	public class CrossPromoButtonMediator : HButtonMediator<CrossPromoButton>
	{
		[Inject] private ICrossPromo crossPromo;
		[Inject] private GameStartSignal gameStartSignal;
		[Inject] private GameRestartSignal gameRestartSignal;
		[Inject] private ISessionStatistics sessionStatistics;
		[Inject] private IConfigService configService;

		/// <summary>
		/// True from registration or a restart until the next game start; blocks showing during
		/// gameplay.
		/// </summary>
		private bool canShow;

		public CrossPromoButtonMediator() { }

		public override void OnRegister()
		{
			base.OnRegister();
			crossPromo.OnLoaded += OnLoaded;
			gameStartSignal.AddListener(OnGameplayStart);
			gameRestartSignal.AddListener(OnGameRestart);
			InitView();
		}

		private void OnGameRestart()
		{
			canShow = true;
			TryShowPromo();
		}

		private void OnGameplayStart()
		{
			canShow = false;
			View.SlideOut(DisableView);
		}

		/// <summary>
		/// The active check keeps SetWatched from running twice, as when a click hides the button
		/// and a later game start calls this again.
		/// </summary>
		private void DisableView()
		{
			if (View.IsActive())
			{
				View.Hide();
				crossPromo.SetWatched();
			}
		}

		private void InitView()
		{
			canShow = true;
			View.Hide();
			TryShowPromo();
		}

		/// <summary>
		/// Covers an icon that finished loading before this mediator subscribed or while showing
		/// was blocked.
		/// </summary>
		private void TryShowPromo()
		{
			if (crossPromo.IsReady())
			{
				OnLoaded(crossPromo.GameData);
			}
		}

		private void OnLoaded(CrossPromoGame promotedGame)
		{
			if (!IsViewReady())
			{
				return;
			}
			View.ChangePromotedGame(promotedGame.IconSprite, promotedGame.BundleId);
			View.SetToOrigin();
			View.Show();
			View.SlideIn();
		}

		private bool IsViewReady()
		{
			return canShow && PlayedMinGames() && crossPromo.IsReady();
		}

		private bool PlayedMinGames()
		{
			return sessionStatistics.GamesPlayed >= configService.GetConfig<CrossPromoConfig>().GameplaysToSkip;
		}

		public override void OnRemove()
		{
			base.OnRemove();
			crossPromo.OnLoaded -= OnLoaded;
			gameStartSignal.RemoveListener(OnGameplayStart);
			gameRestartSignal.RemoveListener(OnGameRestart);
		}

		protected override void OnClick()
		{
			View.StopShake();
			// Opens the link before DisableView, since SetWatched may replace GameData with the
			// next game.
			Application.OpenURL(crossPromo.GameData.PromotedUrl);
			DisableView();
		}
	}
}
