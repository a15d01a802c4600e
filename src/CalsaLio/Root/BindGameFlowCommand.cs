using CalsaLio.Ads.Implementation.Commands;
using CalsaLio.Ads.Implementation.Commands.BannerCommands;
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.GameplayUI.Continue.Commands;
using CalsaLio.Statistics.Commands;
using CalsaLio.Strange;

namespace CalsaLio.Root
{
	/// <summary>
	/// What each game-state signal sets off: the statistics, the continue offer, the death and
	/// restart interstitials, and the banner of each phase (the start phase's comes with the
	/// gameplay UI context, which each scene load starts).
	/// </summary>
	public class BindGameFlowCommand : HBindCommand
	{
		public override void Execute()
		{
			injectionBinder.Bind<OnContinueStartSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ContinueModel>().ToSingleton().CrossContext();

			commandBinder.Bind<GameStartSignal>()
					.To<UpdateGamesPlayedCommand>()
					.To<UpdateLastGameStartTimeCommand>()
					.To<GameplayPhaseBannerCommand>();
			commandBinder.Bind<GameLostSignal>()
					.To<IncrementDeathsAndLevelsCommand>()
					.To<OfferContinueCommand>()
					.To<TryShowDeathAdCommand>();
			commandBinder.Bind<GameEndSignal>()
					.To<UpdateLastGameDurationCommand>()
					.To<ResultPhaseBannerCommand>();
			commandBinder.Bind<EndLevelSignal>().To<IncrementDeathsAndLevelsCommand>();
			commandBinder.Bind<CurrentLevelSignal>().To<UpdateCurrentLevelCommand>();
			commandBinder.Bind<GameRestartSignal>().To<TryShowRestartAdCommand>();
			commandBinder.Bind<GamePauseSignal>().To<PausePhaseBannerCommand>();
			commandBinder.Bind<GameResumeSignal>().To<GameplayPhaseBannerCommand>();
			commandBinder.Bind<GameContinueSignal>().To<GameplayPhaseBannerCommand>();
			commandBinder.Bind<OnContinueStartSignal>().To<ContinuePhaseBannerCommand>();
		}
	}
}
