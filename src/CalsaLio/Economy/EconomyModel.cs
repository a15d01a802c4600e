/*
 * Keeps the player's soft currency and customization items, both stored through HPlayerPrefs. Init
 * loads the economy and asset configs, restores the item save from JSON and gives each category
 * that has items but no active one its default item. SetActiveCustomizationItem activates owned
 * items directly and otherwise tries to buy them with soft currency, and each change dispatches
 * its matching signal. Init must run before anything that touches the item save, because
 * CustomizationSave stays null until then.
 */
using System;
using System.Linq;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.Currency;
using CalsaLio.Economy.Customization;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using strange.extensions.injector.api;
using UnityEngine;

namespace CalsaLio.Economy
{
    [UsedImplicitly]
    public class EconomyModel : IEconomyModel
    {
        [Inject] public OnSoftCurrencySignal OnSoftCurrency { get; private set; }

        [Inject] public OnCustomizationUnlockedSignal OnCustomizationUnlocked { get; private set; }

        [Inject] public OnCustomizationActivatedSignal OnCustomizationActivated { get; private set; }

        [Inject] public OnCustomizationUnlockFailedSignal OnCustomizationUnlockFailed { get; private set; }

        [Inject] private IConfigService configService;

        private const string SOFT_CURRENCY_KEY = "CalsaLio.Game.SoftCurrency";
        private const string CUSTOMIZATION_ITEMS_SAVE_KEY = "CalsaLio.Game.CustomizationItems";

        private EconomyConfig economyConfig;
        private EconomyAssetsConfig economyAssetsConfig;

        /// <summary>
        /// Read from HPlayerPrefs on every access, defaulting to 0. Every write, even one that
        /// leaves the value unchanged, stores it and dispatches OnSoftCurrency with the new total.
        /// </summary>
        public int SoftCurrency
        {
            get => HPlayerPrefs.GetInt(SOFT_CURRENCY_KEY, 0);
            set
            {
                HPlayerPrefs.SetInt(SOFT_CURRENCY_KEY, value);
                OnSoftCurrency.Dispatch(value);
            }
        }

        public Sprite SoftCurrencyIcon => economyAssetsConfig != null ? economyAssetsConfig.softCurrencyIcon : null;

        private CustomizationItemsSave CustomizationSave { get; set; }

        public void Init()
        {
            Debug.Log("[Economy] Initializing...");

            economyConfig = configService.GetConfig<EconomyConfig>();
            economyAssetsConfig = configService.GetConfig<EconomyAssetsConfig>();

            // The save has to be loaded before defaults are seeded, because
            // TryInitializeDefaultItems reads each category's active item from it.
            InitializeSave();
            TryInitializeDefaultItems();
        }

        private void InitializeSave()
        {
            if (HPlayerPrefs.HasKey(CUSTOMIZATION_ITEMS_SAVE_KEY))
            {
                var saveData = HPlayerPrefs.GetString(CUSTOMIZATION_ITEMS_SAVE_KEY, string.Empty);
                CustomizationSave = JsonUtility.FromJson<CustomizationItemsSave>(saveData);
            }
            else
            {
                CustomizationSave = new CustomizationItemsSave();
            }
        }

        /// <summary>
        /// Does nothing when no config is loaded. For a category with an empty active ID and at
        /// least one item, the item at defaultItemIndex is unlocked and then activated, and
        /// defaultItemIndex must lie inside items. Because it is unlocked first, activating it
        /// never charges currency, and the activation also writes the save.
        /// </summary>
        private void TryInitializeDefaultItems()
        {
            if (economyConfig == null)
            {
                return;
            }

            var categories = economyConfig.itemCategories;

            foreach (var category in categories)
            {
                var activeItemID = GetActiveCustomizationItemID(category.id);

                // A category with no items, such as a new empty one, has no default to seed.
                if (string.IsNullOrEmpty(activeItemID) && category.items.Count > 0)
                {
                    var defaultItemData = category.items[category.defaultItemIndex];

                    var id = new CustomizationID
                    {
                        categoryID = category.id,
                        itemID = defaultItemData.id,
                    };

                    UnlockCustomizationItem(id);
                    SetActiveCustomizationItem(id);
                }
            }
        }

        public bool HasCustomizationItems()
        {
            return economyConfig != null && economyConfig.itemCategories.Any(q => q.items.Count > 0);
        }

        /// <summary>
        /// The || short-circuits, so an item that is already unlocked is activated without calling
        /// TryBuyItem and is never charged twice. If the item is neither owned nor affordable,
        /// nothing is saved or activated, and TryBuyItem has already dispatched
        /// OnCustomizationUnlockFailed.
        /// </summary>
        public void SetActiveCustomizationItem(CustomizationID id)
        {
            if(IsCustomizationItemUnlocked(id) || TryBuyItem(id))
            {
                CustomizationSave.SetActiveItem(id);
                // This is the only place the item save is written. Unlocks made by
                // UnlockCustomizationItem alone stay in memory until an activation happens.
                SaveCustomizationItems();
                OnCustomizationActivated.Dispatch(id);
            }
        }

        public CustomizationItemData GetCustomizationItem(CustomizationID id)
        {
            return economyConfig != null ? economyConfig.GetItemData(id) : null;
        }

        public Sprite GetCustomizationIcon(CustomizationID id)
        {
            if(economyAssetsConfig == null)
            {
                return null;
            }
            
            var assetsData = economyAssetsConfig.itemsIcons.FirstOrDefault(q => q.id.Equals(id));
            
            return assetsData == null ? null : assetsData.icon;
        }
        
        /// <summary>
        /// Returns string.Empty rather than null when the category has no active item;
        /// TryInitializeDefaultItems treats that as needing a default.
        /// </summary>
        public string GetActiveCustomizationItemID(string category)
        {
            var itemData = CustomizationSave.GetActiveItem(category);
            
            return itemData == null ? string.Empty : itemData.itemID;
        }

        /// <summary>
        /// Buys when the price is 0 or the balance covers it. Example: with a balance of 120 and a
        /// price of 50, the item is unlocked, the balance drops to 70 and 70 is dispatched. With a
        /// balance of 30 and a price of 50, OnCustomizationUnlockFailed is dispatched and false is
        /// returned. A missing config or an unknown item returns false without any signal.
        /// </summary>
        private bool TryBuyItem(CustomizationID id)
        {
            if (economyConfig == null)
            {
                return false;
            }
            
            var data = economyConfig.GetItemData(id);

            if (data == null)
            {
                return false;
            }

            var price = data.price;

            if (price == 0 || SoftCurrency >= price)
            {
                UnlockCustomizationItem(id);
                SoftCurrency -= price;
                return true;
            }

            OnCustomizationUnlockFailed.Dispatch(id);
            return false;
        }

        /// <summary>
        /// Idempotent: an item that is already unlocked is left alone, so OnCustomizationUnlocked
        /// is not dispatched a second time.
        /// </summary>
        public void UnlockCustomizationItem(CustomizationID id)
        {
            if (!CustomizationSave.HasItemUnlocked(id))
            {
                CustomizationSave.SetItemUnlocked(id);
                OnCustomizationUnlocked.Dispatch(id);
            }
        }

        public bool IsCustomizationItemUnlocked(CustomizationID id)
        {
            return CustomizationSave.HasItemUnlocked(id);
        }

        private void SaveCustomizationItems()
        {
            HPlayerPrefs.SetString(CUSTOMIZATION_ITEMS_SAVE_KEY, JsonUtility.ToJson(CustomizationSave));
        }
    }
}
