/*
 * A click on the skip button closes an open continue offer and ends the game through the continue
 * model.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue
{
	public class SkipContinueButtonMediator : HButtonMediator<SkipContinueButton>
	{
		[Inject] private ContinueModel continueModel;

		protected override void OnClick() => continueModel.Skip();
	}
}
