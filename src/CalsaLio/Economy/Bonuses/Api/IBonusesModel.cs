using CalsaLio.API;

namespace CalsaLio.Economy.Bonuses.Api
{
    public interface IBonusesModel
    {
        /// <summary>
        /// Whether a bonus still to come gives this item.
        /// </summary>
        bool IsItemInBonuses(CustomizationID id);
    }
}
