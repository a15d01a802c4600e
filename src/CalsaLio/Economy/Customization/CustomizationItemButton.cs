/*
 * Button for one customization item. Initialize assigns its category and item ID and raises
 * OnInitialization, so the mediator can fill it through SetView. The price group is visible only
 * for a positive price on a locked item. The retention-bonus panel replaces the item description
 * only while the item is still locked.
 */
using CalsaLio.API;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.Economy.Customization
{
    public class CustomizationItemButton : HButton
    {
        [Header("Item description objects")]
        [SerializeField] private GameObject itemDescriptionParent;
        [SerializeField] private Image itemIcon;
        [SerializeField] private GameObject priceGroup;
        [SerializeField] private Text priceField;
        [SerializeField] private GameObject currentlyActiveSign;

        [Header("Retention bonus objects")] 
        [SerializeField] private GameObject retentionBonusParent;

        public CustomizationID ID { private set; get; }

        private int price;
        private bool isUnlocked;

        private int Price
        {
            set
            {
                price = value;
                // Format "0" prints the whole number, e.g. 150 becomes "150"; price visibility is
                // then re-evaluated.
                priceField.text = price.ToString("0");
                RefreshPriceVisibility();
            }
            get => price;
        }

        public bool IsUnlocked
        {
            set
            {
                isUnlocked = value;
                RefreshPriceVisibility();
                // Setting this always clears the bonus panel, so SetRetentionBonusStatus must be
                // called afterwards to show it.
                SetRetentionBonusStatus(false);
            }
            get => isUnlocked;
        }

        public event UnityAction<CustomizationID> OnInitialization;

        public void Initialize(string categoryID, string itemID)
        {
            ID = new CustomizationID
            {
                categoryID = categoryID,
                itemID = itemID
            };

            OnInitialization.Dispatch(ID);
        }

        public void SetView(Sprite icon, int price, bool unlocked)
        {
            SetIcon(icon);
            // RefreshPriceVisibility runs after each setter; the call from IsUnlocked sees both
            // new values.
            Price = price;
            IsUnlocked = unlocked;
        }

        private void RefreshPriceVisibility()
        {
            // Example: a price of 100 on a locked item shows the price; a price of 0, or any
            // unlocked item, hides it.
            var shouldShowPrice = Price > 0 && !IsUnlocked;
            priceGroup.SetActive(shouldShowPrice);
        }

        private void SetIcon(Sprite sprite)
        {
            itemIcon.sprite = sprite;
        }

        public void SetCurrentlyActive(bool isActive)
        {
            if (currentlyActiveSign != null)
            {
                currentlyActiveSign.SetActive(isActive);
            }
            else
            {
                Debug.LogErrorFormat("Can't show currentlyActiveSign for {0} - {1}. Sign is null.", ID.categoryID, ID.itemID);
            }
        }

        public void SetRetentionBonusStatus(bool isBonus)
        {
            // An unlocked item never shows the bonus panel, even when isBonus is true.
            var isRetBonus = isBonus && !IsUnlocked;
            retentionBonusParent.SetActive(isRetBonus);
            itemDescriptionParent.SetActive(!isRetBonus);
        }
    }
}
