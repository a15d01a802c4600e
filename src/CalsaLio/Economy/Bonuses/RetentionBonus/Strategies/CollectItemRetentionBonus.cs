/*
 * Collect strategy that, for item bonus data, unlocks the referenced customization item and then
 * sets it active.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Strategies
{
    public class CollectItemRetentionBonus : ICollectBonus
    {
        public void Collect(IBonusData bonusData, IEconomyModel economy)
        {
            // Any other bonus data type is ignored without effect.
            if(!(bonusData is ItemBonusData itemBonusData))
            {
                return;
            }

            var customizationID = itemBonusData.customizationID;
            economy.UnlockCustomizationItem(customizationID);
            economy.SetActiveCustomizationItem(customizationID);
        }
    }
}
