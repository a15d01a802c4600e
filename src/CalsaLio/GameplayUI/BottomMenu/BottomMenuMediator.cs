/*
 * Drives BottomMenuView from game signals. On register it calls View.Hide(false) and
 * SetStartState. It then maps start, resume and continue to the gameplay state, pause to the pause
 * state, end to the result state, restart to the restart state, and continue start to the continue
 * state.
 */
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class BottomMenuMediator : HMediator<BottomMenuView>
    {
        [Inject] private OnContinueStartSignal continueStart;
        [Inject] private GameStartSignal gameStart;
        [Inject] private GamePauseSignal gamePause;
        [Inject] private GameResumeSignal gameResume;
        [Inject] private GameEndSignal gameEnd;
        [Inject] private GameRestartSignal gameRestart;
        [Inject] private GameContinueSignal gameContinue;
    
        public override void OnRegister()
        {
            View.Hide(false);
            View.SetStartState();
            
            gameStart.AddListener(View.SetGameplayState);
            gamePause.AddListener(View.SetPauseState);
            gameResume.AddListener(View.SetGameplayState);
            gameEnd.AddListener(View.SetResultState);
            gameRestart.AddListener(View.SetRestartState);
            gameContinue.AddListener(View.SetGameplayState);
            continueStart.AddListener(View.SetContinueState);
        }

        /// <summary>
        /// Each listener added in OnRegister is removed here using the same method. A listener left
        /// behind would keep calling into a view that has been removed.
        /// </summary>
        public override void OnRemove()
        {
            gameStart.RemoveListener(View.SetGameplayState);
            gamePause.RemoveListener(View.SetPauseState);
            gameResume.RemoveListener(View.SetGameplayState);
            gameEnd.RemoveListener(View.SetResultState);
            gameRestart.RemoveListener(View.SetRestartState);
            gameContinue.RemoveListener(View.SetGameplayState);
            continueStart.RemoveListener(View.SetContinueState);
        }
    }
}
