/*
 * Config asset with the soft currency visibility flag and the customization categories.
 * GetItemData resolves an ID by category first, then by item.
 */
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.Customization;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CalsaLio.Economy
{
    [CreateAssetMenu(
         fileName = "EconomyConfig",
         menuName = "CalsaLio/Economy/EconomyConfig")
    ]
    public class EconomyConfig : AbstractConfig
    {
        public bool shouldHideSoftCurrency;
        public List<CustomizationCategoryData> itemCategories = new List<CustomizationCategoryData>();

        public CustomizationItemData GetItemData(CustomizationID identifier)
        {
            // Returns null if either the category id or the item id is not found; with duplicates,
            // the first match wins.
            var category = itemCategories.FirstOrDefault(q => q.id == identifier.categoryID);

            if (category == null)
            {
                return null;
            }

            return category.items.FirstOrDefault(q => q.id == identifier.itemID);
        }

        public void AddEmptyCategory()
        {
            // Each call adds another category with the same placeholder id, default index 0 and an
            // empty item list.
            this.itemCategories.Add(
                new CustomizationCategoryData()
                {
                    defaultItemIndex = 0,
                    id = "New Category",
                    items = new List<CustomizationItemData>()
                }
            );
        }
    }
}
