/*
 * Keeps the soft-currency text in step with the economy model: it listens for changes, shows the
 * current amount at once, and hides the view when the economy config asks for it.
 */
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Currency
{
	public class SoftCurrencyMediator : HMediator<SoftCurrencyView>
	{
		[Inject] private IEconomyModel economy;
		[Inject] private IConfigService configService;

		public SoftCurrencyMediator() { }

		public override void OnRegister()
		{
			economy.OnSoftCurrency.AddListener(View.SetCurrency);
			InitializeView();
		}

		private void InitializeView()
		{
			EconomyConfig config = configService.GetConfig<EconomyConfig>();
			if (config.shouldHideSoftCurrency)
			{
				View.Hide();
			}
			View.SetCurrency(economy.SoftCurrency);
		}

		public override void OnRemove()
		{
			economy.OnSoftCurrency.RemoveListener(View.SetCurrency);
		}
	}
}
