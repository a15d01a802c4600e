/*
 * Window holding the prefabs and list parent that CustomizationWindowConstructor fills with
 * categories and item buttons.
 */
using CalsaLio.Windows;
using UnityEngine;

namespace CalsaLio.Economy.Customization
{
    public class CustomizationWindow : Window
    {
        public GameObject breakingLinePrefab;
        public CustomizationCategoryView itemsCategoryPrefab;
        public Transform listTransform;
    }
}
