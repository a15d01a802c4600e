using CalsaLio.Ads.API.Data;
using CalsaLio.Config;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency.Commands
{
    /// <summary>
    /// Adds the bonus currency when a currency ad was watched to the end.
    /// </summary>
    public class TryCollectCurrencyOnAdCommand : HCommand
    {
        [Inject] private AdResultData adResult;
        [Inject] private IEconomyModel economy;
        [Inject] private IConfigService configService;

        public override void Execute()
        {
            if (adResult.placement == AdPlacement.Currency && adResult.result == AdResult.Finished)
            {
                economy.SoftCurrency += configService.GetConfig<CurrencyBonusConfig>().Amount;
            }
        }
    }
}
