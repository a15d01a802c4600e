using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency
{
    /// <summary>
    /// Offers soft currency for watching an ad.
    /// </summary>
    public class CurrencyBonusButton : HButton { }
}
