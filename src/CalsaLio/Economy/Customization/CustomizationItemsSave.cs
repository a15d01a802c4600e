/*
 * Serializable record of which customization items are unlocked and which item is active in each
 * category. Unlocks collect in a list that is searched with Equals. Setting an active item
 * replaces any earlier entry from the same category.
 */
using CalsaLio.API;
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace CalsaLio.Economy.Customization
{
    [Serializable]
    public class CustomizationItemsSave
    {
        [SerializeField] private List<CustomizationID> unlockedItems = new List<CustomizationID>();
        [SerializeField] private List<CustomizationID> activeItems = new List<CustomizationID>();

        public void SetItemUnlocked(CustomizationID identifier)
        {
            // There is no duplicate check, so unlocking twice stores two entries; HasItemUnlocked
            // still answers true.
            unlockedItems.Add(identifier);
        }

        public bool HasItemUnlocked(CustomizationID identifier)
        {
            return unlockedItems.Any(q => q.Equals(identifier));
        }

        public void SetActiveItem(CustomizationID identifier)
        {
            if (identifier == null)
            {
                return;
            }
            
            if (activeItems.Count > 0)
            {
                // Keeps at most one active entry per category.
                activeItems.RemoveAll(q => q.categoryID == identifier.categoryID);
            }

            activeItems.Add(identifier);
        }

        public CustomizationID GetActiveItem(string categoryID)
        {
            // Returns null when no item of that category has been set active.
            return activeItems.Count == 0
                ? null
                : activeItems.FirstOrDefault(q => q.categoryID == categoryID);
        }
    }
}
