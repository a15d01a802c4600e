/*
 * Fills a CustomizationWindow from the economy config over several frames. It first maps each
 * category id to its item ids. A coroutine then instantiates one category view per category, a
 * separator line between categories and one button per item, yielding a frame between steps. Each
 * button gets its IDs through Initialize, which lets its mediator load the rest.
 */
using CalsaLio.Config;
using CalsaLio.Utils;
using CalsaLio.Windows.Factory;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CalsaLio.Economy.Customization
{
    public class CustomizationWindowConstructor : IWindowConstructor<CustomizationWindow>
    {
        [Inject] private IConfigService configService;

        public void Construct(CustomizationWindow window)
        {
            var customizationIds = GetCustomizationIds();
            // Construct returns before the window is filled. The ID lists are copied now, so later
            // config edits do not change this build.
            CoroutineManager.StartCoroutine(Build(window, customizationIds));
        }

        private Dictionary<string, List<string>> GetCustomizationIds()
        {
            var config = configService.GetConfig<EconomyConfig>();
            // Two categories with the same id make ToDictionary throw an ArgumentException.
            return config.itemCategories.ToDictionary(q => q.id, q => GetItemsIds(q.items));
        }

        private List<string> GetItemsIds(IEnumerable<CustomizationItemData> itemsData)
        {
            return itemsData.Select(q => q.id).ToList();
        }

        private IEnumerator Build(CustomizationWindow window, Dictionary<string, List<string>> customizationIds)
        {
            var isFirstCategory = true;
            
            foreach (var categoryEntry in customizationIds)
            {
                // A separator goes before every category except the first, so three categories get
                // two lines.
                if (isFirstCategory)
                {
                    isFirstCategory = false;
                }
                else
                {
                    Object.Instantiate(window.breakingLinePrefab, window.listTransform);
                }

                // This and the other yields spread the instantiation over successive frames.
                yield return null;

                var categoryView = Object.Instantiate(window.itemsCategoryPrefab, window.listTransform);

                var categoryId = categoryEntry.Key;
                var itemIds = categoryEntry.Value;

                yield return BuildCategory(categoryView, categoryId, itemIds);
            }
        }
        
        private IEnumerator BuildCategory(CustomizationCategoryView categoryView, string categoryId, IEnumerable<string> itemIds)
        {
            yield return null;
            
            foreach (var itemId in itemIds)
            {
                CreateItemButton(categoryView, categoryId, itemId);
                yield return null;
            }
        }
        
        private void CreateItemButton(CustomizationCategoryView categoryView, string categoryId, string itemId)
        {
            // An invalid entry is logged and skipped, and building continues with the next item.
            if (IsDataItemToInstantiateValid(categoryView, categoryId, itemId))
            {
                var button = Object.Instantiate(categoryView.itemButtonPrefab, categoryView.transform);
                button.Initialize(categoryId, itemId);
            }
        }

        private static bool IsDataItemToInstantiateValid(CustomizationCategoryView categoryView, string categoryId, string itemId)
        {
            // Computed once, so the details message can avoid dereferencing a null categoryView.
            var isCategoryViewNull = categoryView == null;
            
            // Uses Unity's overloaded == null, so destroyed objects also count as null here.
            if (isCategoryViewNull ||
                categoryView.itemButtonPrefab == null ||
                categoryView.transform == null)
            {
                var mainPartOfMessage = $"Customisation cant create item: {categoryId} - {itemId}. One of elements is null\n";
                var detailsPartOfMessage = !isCategoryViewNull
                    ? $"categoryView.itemButtonPrefab - {categoryView.itemButtonPrefab}, categoryView.transform - {categoryView.transform}"
                    : "categoryView is null";

                Debug.LogErrorFormat(mainPartOfMessage + detailsPartOfMessage);
                return false;
            }

            return true;
        }
    }
}
