/*
 * Runs after the context's bindings are mapped, handing the current CrossPromoConfig to the shared
 * model so a game is chosen and its icon begins loading.
 */
using CalsaLio.Config;
using CalsaLio.GameplayUI.CrossPromo.API;
using CalsaLio.GameplayUI.CrossPromo.Implementation;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.CrossPromo.ContextBinding
{
	public class InitCrossPromo : HCommand
	{
		[Inject] private ICrossPromoSetup crossPromoSetup;
		[Inject] private IConfigService configService;

		public InitCrossPromo() { }

		public override void Execute()
		{
			crossPromoSetup.Setup(configService.GetConfig<CrossPromoConfig>());
		}
	}
}
