/*
 * Registers cross-promo wiring: a config change reruns setup, one shared model serves both the
 * read and the setup interface, and the promo button gets its mediator.
 */
using CalsaLio.Config;
using CalsaLio.GameplayUI.CrossPromo.API;
using CalsaLio.GameplayUI.CrossPromo.Implementation;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.GameplayUI.CrossPromo.ContextBinding
{
	public class BindCrossPromo : HBindCommand
	{
		public BindCrossPromo() { }

		public override void Execute()
		{
			commandBinder.Bind<OnConfigChangeSignal>().To<CrossPromoConfigUpdatedCommand>();
			injectionBinder.Bind<ICrossPromo>().Bind<ICrossPromoSetup>().To<CrossPromoModel>().ToSingleton();
			mediationBinder.BindView<CrossPromoButton>().ToMediator<CrossPromoButtonMediator>();
		}
	}
}
