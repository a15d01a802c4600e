/*
 * Shows the pause button while play runs and hides it when play pauses, is lost or a level ends.
 * Clicking it, or losing app focus while it is visible, dispatches the pause signal, which in turn
 * hides the button.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Strange;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.GameplayUI
{
	public class PauseButtonMediator : HButtonMediator<PauseButton>
	{
		[Inject] private GameStartSignal gameStart;
		[Inject] private GamePauseSignal gamePause;
		[Inject] private GameResumeSignal gameResume;
		[Inject] private GameContinueSignal gameContinue;
		[Inject] private GameLostSignal gameLost;
		[Inject] private NewLevelSignal newLevelSignal;
		[Inject] private EndLevelSignal endLevelSignal;

		public PauseButtonMediator() { }

		public override void OnRegister()
		{
			base.OnRegister();
			gameStart.AddListener(Show);
			gamePause.AddListener(Hide);
			gameResume.AddListener(Show);
			gameContinue.AddListener(Show);
			gameLost.AddListener(Hide);
			newLevelSignal.AddListener(Show);
			endLevelSignal.AddListener(Hide);

			PauseManager.OnFocus += OnApplicationFocus;
			
			// Starts hidden until a start, resume, continue or new-level signal shows it.
			View.Hide(false);
		}

		private void OnApplicationFocus(bool hasFocus)
		{
			// Tying this to visibility means focus loss pauses only active play; a paused or ended
			// game is not paused again.
			if (View.IsVisible && !hasFocus)
			{
				gamePause.Dispatch();
			}
		}

		protected override void OnClick()
		{
			gamePause.Dispatch();
		}

		public override void OnRemove()
		{
			base.OnRemove();
			gameStart.RemoveListener(Show);
			gamePause.RemoveListener(Hide);
			gameResume.RemoveListener(Show);
			gameContinue.RemoveListener(Show);
			gameLost.RemoveListener(Hide);
			newLevelSignal.RemoveListener(Show);
			endLevelSignal.RemoveListener(Hide);
			
			PauseManager.OnFocus -= OnApplicationFocus;
		}
	}
}
