/*
 * On Start, sets both the back button and an added OK button to hide the terms window opened from
 * settings.
 */
namespace CalsaLio.Settings
{
    internal class SettingsTermsUpdateWindowMediator : GDPR.Implementation.Mediators.GDPRWindowMediator<GDPR.API.Windows.TermsUpdateWindow>
    {
        private void Start()
        {
            View.OnBackButtonPress += HideWindow;
            View.AddButton("OK", HideWindow);
        }
    }
}
