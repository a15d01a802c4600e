/*
 * Describes a retention bonus that gives one customization item; Amount is always zero because the
 * item itself is the reward.
 */
using CalsaLio.API;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Data
{
    public class ItemBonusData : IBonusData
    {
        public readonly CustomizationID customizationID;

        public ItemBonusData(CustomizationID customizationID)
        {
            this.customizationID = customizationID;
        }

        public BonusKind Kind => BonusKind.Item;
        public int Amount => 0;
    }
}
