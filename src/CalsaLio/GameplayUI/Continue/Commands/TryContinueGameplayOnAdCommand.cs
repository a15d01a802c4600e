using CalsaLio.Ads.API.Data;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue.Commands
{
	/// <summary>
	/// A continue ad watched to the end brings the player back; skipped or failed, the game ends.
	/// </summary>
	public class TryContinueGameplayOnAdCommand : HCommand
	{
		[Inject] private AdResultData adResult;
		[Inject] private ContinueModel continueModel;

		public override void Execute()
		{
			if (adResult.placement != AdPlacement.Continue) return;

			if (adResult.result == AdResult.Finished) continueModel.Continue();
			else continueModel.Skip();
		}
	}
}
