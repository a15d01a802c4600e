/*
 * On registration, hides the soft currency icon when the economy config sets
 * shouldHideSoftCurrency, and otherwise shows the economy model's icon.
 */
using CalsaLio.Config;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Currency
{
    public class SoftCurrencyIconMediator : HMediator<SoftCurrencyIcon>
    {
        [Inject] private IEconomyModel economy;
        [Inject] private IConfigService configService;

        public override void OnRegister()
        {
            // The config is read only here, at registration.
            var config = configService.GetConfig<EconomyConfig>();
            
            if (config.shouldHideSoftCurrency)
            {
                View.Hide();
            }
            else
            {
                View.SetIcon(economy.SoftCurrencyIcon);
            }
        }
    }
}
