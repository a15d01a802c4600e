/*
 * Maps each game-state signal to the generic LogSignalCommand, whose event name comes from the
 * signal's type name, so GamePauseSignal logs game_pause.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Logs the game's states as they change, for as long as this context lives.
    /// </summary>
    public class InitGameStateAnalyticsCommand : HCommand
    {
        public override void Execute()
        {
            commandBinder.Bind<GameStartSignal>().To<LogSignalCommand<GameStartSignal>>();
            commandBinder.Bind<GamePauseSignal>().To<LogSignalCommand<GamePauseSignal>>();
            commandBinder.Bind<GameResumeSignal>().To<LogSignalCommand<GameResumeSignal>>();
            commandBinder.Bind<GameLostSignal>().To<LogSignalCommand<GameLostSignal>>();
            commandBinder.Bind<GameEndSignal>().To<LogSignalCommand<GameEndSignal>>();
            // By the same rule, these log new_level and end_level.
            commandBinder.Bind<NewLevelSignal>().To<LogSignalCommand<NewLevelSignal>>();
            commandBinder.Bind<EndLevelSignal>().To<LogSignalCommand<EndLevelSignal>>();
        }
    }
}
