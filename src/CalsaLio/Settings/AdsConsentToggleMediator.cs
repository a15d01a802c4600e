/*
 * Shows the saved ad consent on the toggle, and on each change by the player saves it and passes
 * it to the ads model.
 */
using CalsaLio.Ads;
using CalsaLio.Ads.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.Settings
{
    public class AdsConsentToggleMediator : HToggleMediator<AdsConsentToggle>
    {
        [Inject] private IAdsEnabledModel adsEnabledModel;

        public override void OnRegister()
        {
            // SetValue shows the value without notifying, so showing the saved consent never
            // counts as a player change.
            Setup(AdsConsent.IsGiven);
            base.OnRegister();
        }

        /// <summary>
        /// Keeps the choice and tells the ad networks.
        /// </summary>
        protected override void OnClick(bool value)
        {
            AdsConsent.IsGiven = value;
            adsEnabledModel.SetConsent(value);
        }
    }
}
