using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Counts and logs the offers to continue, and logs the continues.
    /// </summary>
    public class InitContinueAnalyticsCommand : HCommand
    {
        public override void Execute()
        {
            commandBinder.Bind<OnContinueStartSignal>().To<CountContinueOfferCommand>();
            commandBinder.Bind<GameContinueSignal>().To<LogSignalCommand<GameContinueSignal>>();
        }
    }
}
