namespace CalsaLio.Economy.Bonuses.RetentionBonus.Data
{
    /// <summary>
    /// What a bonus gives: soft currency, or a customization item.
    /// </summary>
    public interface IBonusData
    {
        BonusKind Kind { get; }
        int Amount { get; }
    }

    public enum BonusKind
    {
        SoftCurrency,
        Item
    }
}
