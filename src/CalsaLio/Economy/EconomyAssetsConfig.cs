/*
 * Config asset holding the soft currency sprite and a list of icons keyed by customization ID;
 * AddItemIcon appends an entry.
 */
using CalsaLio.API;
using CalsaLio.Config;
using System.Collections.Generic;
using UnityEngine;

namespace CalsaLio.Economy
{
    [CreateAssetMenu(
         fileName = "EconomyAssetsConfig",
         menuName = "CalsaLio/Economy/EconomyAssetsConfig")
    ]
    public class EconomyAssetsConfig : AbstractConfig
    {
        public Sprite softCurrencyIcon;

        public List<CustomizationItemAssetsData> itemsIcons;

        public void AddItemIcon(string categoryID, string itemID, Sprite sprite = null)
        {
            var assetsData = new CustomizationItemAssetsData
            {
                id = new CustomizationID(categoryID, itemID),
                icon = sprite
            };

            // Appends without checking for an existing entry with the same ID; sprite defaults to
            // null.
            this.itemsIcons.Add(assetsData);
        }
    }

    /// <summary>
    /// Pairs one customization ID with its icon sprite.
    /// </summary>
    [System.Serializable]
    public class CustomizationItemAssetsData
    {
        public CustomizationID id;
        public Sprite icon;
    }
}
