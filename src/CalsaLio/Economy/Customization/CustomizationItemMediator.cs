/*
 * Keeps a customization item button in step with the economy. When the view initializes or the
 * economy config changes, it reloads the icon, price, unlocked state, active mark and retention
 * bonus status. Unlock, activation and unlock-failure events update the matching button, and a
 * click may activate the item. OnRemove removes every listener that OnRegister added.
 */
using CalsaLio.API;
using CalsaLio.Audio.API;
using CalsaLio.Config;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Customization
{
    public class CustomizationItemMediator : HButtonMediator<CustomizationItemButton>
    {
        [Inject] private IEconomyModel economy;
        [Inject] private IBonusesModel bonusesModel;
        [Inject] private IConfigService configService;
        [Inject] private IAudioPlayerModel audioPlayer;

        public override void OnRegister()
        {
            base.OnRegister();
            View.OnInitialization += OnViewInitialization;
            economy.OnCustomizationUnlocked.AddListener(OnCustomizationItemUnlocked);
            economy.OnCustomizationActivated.AddListener(OnCustomizationItemActivated);
            economy.OnCustomizationUnlockFailed.AddListener(OnCustomizationItemUnlockFailed);

            var config = configService.GetConfig<EconomyConfig>();
            // OnRemove fetches the config again to unsubscribe, so the handler only detaches if
            // GetConfig returns this same instance.
            config.OnChanged += OnConfigUpdate;
        }

        private void OnConfigUpdate(AbstractConfig config)
        {
            // Reruns the full reload for the current ID, so config edits such as a new price reach
            // the button.
            OnViewInitialization(View.ID);
        }

        private void OnViewInitialization(CustomizationID customizationId)
        {
            var customizationItemData = economy.GetCustomizationItem(customizationId);
            var icon = economy.GetCustomizationIcon(customizationId);
            View.SetView(icon, customizationItemData.price, economy.IsCustomizationItemUnlocked(customizationId));

            var currentlyActiveItemID = economy.GetActiveCustomizationItemID(customizationId.categoryID);
            // Marks the button only when the category's active item ID equals this item's ID.
            View.SetCurrentlyActive(currentlyActiveItemID == customizationId.itemID);

            var isRetentionItem = bonusesModel.IsItemInBonuses(customizationId);
            // Must come after SetView, because setting IsUnlocked clears the bonus panel.
            View.SetRetentionBonusStatus(isRetentionItem);
        }

        private void OnCustomizationItemUnlocked(CustomizationID itemIdentifier)
        {
            if (View.ID.Equals(itemIdentifier))
            {
                View.IsUnlocked = true;
            }
        }

        private void OnCustomizationItemActivated(CustomizationID itemIdentifier)
        {
            // An activation updates every button in the same category: the activated one is marked
            // and the rest are unmarked.
            if (View.ID.categoryID == itemIdentifier.categoryID)
            {
                View.SetCurrentlyActive(View.ID.itemID == itemIdentifier.itemID);
            }
        }

        private void OnCustomizationItemUnlockFailed(CustomizationID itemIdentifier)
        {
            if (View.ID.Equals(itemIdentifier))
            {
                audioPlayer.PlaySfx(SfxType.Locked);
            }
        }

        protected override void OnClick()
        {
            var isItemUnlocked = economy.IsCustomizationItemUnlocked(View.ID);

            // Example: a locked item that is not in the bonuses is activated, while a locked bonus
            // item is ignored on click.
            if (isItemUnlocked || !bonusesModel.IsItemInBonuses(View.ID))
            {
                economy.SetActiveCustomizationItem(View.ID);
            }
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnInitialization -= OnViewInitialization;
            economy.OnCustomizationUnlocked.RemoveListener(OnCustomizationItemUnlocked);
            economy.OnCustomizationActivated.RemoveListener(OnCustomizationItemActivated);
            economy.OnCustomizationUnlockFailed.RemoveListener(OnCustomizationItemUnlockFailed);

            var config = configService.GetConfig<EconomyConfig>();
            config.OnChanged -= OnConfigUpdate;
        }
    }
}
