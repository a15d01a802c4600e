/*
 * Reruns the model setup with the latest CrossPromoConfig whenever the config change signal fires,
 * which may switch or clear the promoted game.
 */
using CalsaLio.Config;
using CalsaLio.GameplayUI.CrossPromo.API;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.CrossPromo.Implementation
{
	public class CrossPromoConfigUpdatedCommand : HCommand
	{
		[Inject] private ICrossPromoSetup crossPromoSetup;
		[Inject] private IConfigService configService;
		
		public CrossPromoConfigUpdatedCommand() { }

		public override void Execute()
		{
			crossPromoSetup.Setup(configService.GetConfig<CrossPromoConfig>());
		}
	}
}
