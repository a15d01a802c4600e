/*
 * Keeps the quit button visible outside play: shown at registration and again on restart or loss,
 * hidden when a game starts. A click opens the quit window through the window factory.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Quit;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GameplayUI
{
	public class QuitButtonMediator : HButtonMediator<QuitButton>
	{
		[Inject] private GameStartSignal gameStart;
		[Inject] private GameRestartSignal gameRestart;
		[Inject] private GameLostSignal gameLost;
		[Inject] private WindowFactory windowFactory;

		public QuitButtonMediator() { }

		public override void OnRegister()
		{
			base.OnRegister();
			gameStart.AddListener(Hide);
			gameRestart.AddListener(Show);
			gameLost.AddListener(Show);
			
			View.Show();
		}

		public override void OnRemove()
		{
			base.OnRemove();
			gameStart.RemoveListener(Hide);
			gameRestart.RemoveListener(Show);
			gameLost.RemoveListener(Show);
		}

		protected override void OnClick()
		{
			windowFactory.CreateWindow<QuitWindow>().Show();
		}
	}
}
