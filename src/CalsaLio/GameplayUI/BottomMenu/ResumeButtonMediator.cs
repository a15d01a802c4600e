/*
 * Each click of the resume button dispatches the game resume signal.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class ResumeButtonMediator : HButtonMediator<ResumeButton>
    {
        [Inject] private GameResumeSignal gameResume;

        protected override void OnClick() => gameResume.Dispatch();
    }
}
