using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue.Commands
{
	/// <summary>
	/// Lets the continue offer's time run again once an ad ends.
	/// </summary>
	public class ResumeContinueTimerCommand : HCommand
	{
		[Inject] private ContinueModel continueModel;

		public override void Execute() => continueModel.ResumeTimer();
	}
}
