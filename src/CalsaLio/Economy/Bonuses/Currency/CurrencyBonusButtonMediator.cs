using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency
{
    /// <summary>
    /// Asks for the currency ad; the currency comes when it was watched to the end.
    /// </summary>
    public class CurrencyBonusButtonMediator : HButtonMediator<CurrencyBonusButton>
    {
        [Inject] private IAdsEnabledModel ads;

        protected override void OnClick() => ads.TryShowAd(AdPlacement.Currency);
    }
}
