using CalsaLio.Ads.API.Models;
using CalsaLio.Strange;
using Store;

namespace CalsaLio.GameplayUI.BottomMenu
{
    /// <summary>
    /// Asks the store for the removal of ads; once paid, ads go off and the button with them.
    /// </summary>
    public class RemoveAdsBottomButtonMediator : HButtonMediator<RemoveAdsBottomButton>
    {
        private const string REMOVE_ADS_PRODUCT = "remove_ads";

        [Inject] private IAdsEnabledModel ads;

        public override void OnRegister()
        {
            base.OnRegister();
            if (!ads.AreAdsEnabled) View.IsButtonActive = false;
        }

        protected override void OnClick() => AppStore.Purchase(REMOVE_ADS_PRODUCT, OnPurchase);

        private void OnPurchase(bool isPaid)
        {
            if (!isPaid) return;

            ads.EnableAds(false);
            View.IsButtonActive = false;
        }
    }
}
