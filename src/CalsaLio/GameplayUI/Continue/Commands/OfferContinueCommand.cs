using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue.Commands
{
	/// <summary>
	/// Offers to continue after a loss.
	/// </summary>
	public class OfferContinueCommand : HCommand
	{
		[Inject] private ContinueModel continueModel;

		public override void Execute() => continueModel.Offer();
	}
}
