/*
 * Shows the leaderboard button whenever play is not running, on end, restart or pause, and hides
 * it on start and resume. A click creates and shows a leaderboard window through the window
 * factory. The same five signals are unsubscribed on removal, so a removed mediator no longer
 * toggles the view.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Leaderboards;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GameplayUI.Leaderboards
{
	public class LeaderboardButtonMediator : HButtonMediator<LeaderboardButton>
	{
		[Inject] private GameRestartSignal gameRestartSignal;
		[Inject] private GameEndSignal gameEndSignal;
		[Inject] private GameStartSignal gameStartSignal;
		[Inject] private GamePauseSignal gamePauseSignal;
		[Inject] private GameResumeSignal gameResumeSignal;
		[Inject] private WindowFactory windowFactory;

		public LeaderboardButtonMediator() { }

		public override void OnRegister()
		{
			base.OnRegister();
			gameStartSignal.AddListener(Hide);
			gameResumeSignal.AddListener(Hide);
			gameEndSignal.AddListener(Show);
			gameRestartSignal.AddListener(Show);
			gamePauseSignal.AddListener(Show);
		}

		protected override void OnClick()
		{
			windowFactory.CreateWindow<LeaderboardWindow>().Show();
		}

		public override void OnRemove()
		{
			base.OnRemove();
			gameStartSignal.RemoveListener(Hide);
			gameResumeSignal.RemoveListener(Hide);
			gameEndSignal.RemoveListener(Show);
			gameRestartSignal.RemoveListener(Show);
			gamePauseSignal.RemoveListener(Show);
		}
	}
}
