/*
 * Each click of the privacy policy button creates a new TermsUpdateWindow through the window
 * factory and shows it immediately.
 */
using CalsaLio.GDPR.API.Windows;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Settings
{
    public class PrivacyPolicyButtonMediator : HButtonMediator<PrivacyPolicyButton>
    {
        [Inject] private WindowFactory windowFactory;

        protected override void OnClick()
        {
            windowFactory.CreateWindow<TermsUpdateWindow>
                ()
                .Show();
        }
    }
}
