/*
 * Declares the soft-currency balance and the state of the customization items, with signals that
 * let others follow changes to either.
 */
using CalsaLio.API;
using CalsaLio.Economy.Currency;
using CalsaLio.Economy.Customization;
using UnityEngine;

namespace CalsaLio.Economy
{
    /// <summary>
    /// The soft currency and the customization items: unlocked, bought and worn.
    /// </summary>
    public interface IEconomyModel
    {
        OnSoftCurrencySignal OnSoftCurrency { get; }
        OnCustomizationUnlockedSignal OnCustomizationUnlocked { get; }
        OnCustomizationActivatedSignal OnCustomizationActivated { get; }
        OnCustomizationUnlockFailedSignal OnCustomizationUnlockFailed { get; }

        /// <summary>
        /// Settable, so callers such as the currency ad command add to the balance with +=.
        /// </summary>
        int SoftCurrency { get; set; }
        Sprite SoftCurrencyIcon { get; }

        void Init();
        void SetActiveCustomizationItem(CustomizationID id);
        void UnlockCustomizationItem(CustomizationID id);
        bool IsCustomizationItemUnlocked(CustomizationID id);
        CustomizationItemData GetCustomizationItem(CustomizationID id);
        /// <summary>
        /// The retention bonus model uses this icon for its reward window.
        /// </summary>
        Sprite GetCustomizationIcon(CustomizationID id);
        /// <summary>
        /// Takes a category name and gives the active item's ID as a string.
        /// </summary>
        string GetActiveCustomizationItemID(string category);
    }
}
