/*
 * Clicking the button asks for the continue ad; while the offer stands, each frame fills the timer
 * with the share of offer time left, so 2.5 of 5 seconds gives 0.5.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue
{
	public class ContinueButtonMediator : HButtonMediator<ContinueButton>
	{
		[Inject] private IAdsEnabledModel ads;
		[Inject] private ContinueModel continueModel;

		protected override void OnClick() => ads.TryShowAd(AdPlacement.Continue);

		private void Update()
		{
			if (continueModel.IsOffered)
			{
				View.SetTimeLeft(continueModel.SecondsLeft / ContinueModel.OFFER_SECONDS);
			}
		}
	}
}
