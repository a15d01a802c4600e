/*
 * View holding the item button prefab that the window constructor instantiates under it.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace CalsaLio.Economy.Customization
{
    public class CustomizationCategoryView : View
    {
        public CustomizationItemButton itemButtonPrefab;
    }
}
