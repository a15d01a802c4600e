/*
 * Each click of the restart button dispatches the same game restart signal as replay.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class RestartButtonMediator : HButtonMediator<RestartButton>
    {
        [Inject] private GameRestartSignal gameRestart;

        protected override void OnClick() => gameRestart.Dispatch();
    }
}
