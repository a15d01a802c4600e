/*
 * Each binding here is ToSingleton plus CrossContext, so one instance per type is created and
 * handed to every context that injects that type, rather than one per context.
 */
using CalsaLio.Audio;
using CalsaLio.Audio.API;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.Root
{
	/// <summary>
	/// Binds the game-state signals, the config service and the audio models for every context.
	/// </summary>
	public class BindCoreCommand : HBindCommand
	{
		public override void Execute()
		{
			injectionBinder.Bind<GameStartSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<GamePauseSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<GameResumeSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<GameRestartSignal>().ToSingleton().CrossContext();
			// ContinueModel dispatches GameContinueSignal and GameEndSignal, and
			// BindGameFlowCommand binds commands to them, so all of these must share these single
			// instances.
			injectionBinder.Bind<GameContinueSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<GameLostSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<GameEndSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<NewLevelSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<EndLevelSignal>().ToSingleton().CrossContext();
			// LevelViewMediator listens to this signal to follow level changes.
			injectionBinder.Bind<CurrentLevelSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<OnConfigChangeSignal>().ToSingleton().CrossContext();

			// The config service is shared too, so the theme mediators in any context read the
			// same configs.
			injectionBinder.Bind<IConfigService>().To<ConfigService>().ToSingleton().CrossContext();

			injectionBinder.Bind<IAudioSettingsModel>().To<AudioSettingsModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<IAudioPlayerModel>().To<AudioPlayerModel>().ToSingleton().CrossContext();
		}
	}
}
