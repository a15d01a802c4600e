/*
 * Serializable config entry for one customization category: its id, a default item index and its
 * item list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CalsaLio.Economy.Customization
{
    [System.Serializable]
    public class CustomizationCategoryData
    {
        public string id;
        public int defaultItemIndex;
        public List<CustomizationItemData> items;
    }
}
