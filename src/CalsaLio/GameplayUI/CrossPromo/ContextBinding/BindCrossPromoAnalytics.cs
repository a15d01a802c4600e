/*
 * Attaches an analytics mediator to the CrossPromoButton binding, which BindCrossPromo sets up
 * earlier in the context's bind sequence.
 */
using CalsaLio.Analytics.Mediators;
using CalsaLio.GameplayUI.CrossPromo.Implementation;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.GameplayUI.CrossPromo.ContextBinding
{
	public class BindCrossPromoAnalytics : HBindCommand
	{
		public BindCrossPromoAnalytics() { }

		public override void Execute()
		{
			mediationBinder.GetMediationBinding<CrossPromoButton>()
					.ToMediator<CrossPromoAnalyticsMediator>();
		}
	}
}
