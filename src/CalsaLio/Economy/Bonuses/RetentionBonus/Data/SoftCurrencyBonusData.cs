/*
 * Describes a retention bonus that gives a fixed amount of soft currency, set once at
 * construction.
 */
namespace CalsaLio.Economy.Bonuses.RetentionBonus.Data
{
    public class SoftCurrencyBonusData : IBonusData
    {
        public SoftCurrencyBonusData(int amount)
        {
            Amount = amount;
        }

        public BonusKind Kind => BonusKind.SoftCurrency;
        public int Amount { get; }
    }
}
