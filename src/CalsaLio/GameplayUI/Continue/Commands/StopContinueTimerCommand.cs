using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue.Commands
{
	/// <summary>
	/// Holds the continue offer's time while an ad shows.
	/// </summary>
	public class StopContinueTimerCommand : HCommand
	{
		[Inject] private ContinueModel continueModel;

		public override void Execute() => continueModel.StopTimer();
	}
}
