using CalsaLio.Strange;

namespace CalsaLio.Settings
{
    /// <summary>
    /// View for the toggle of consent to personalised ads.
    /// </summary>
    public class AdsConsentToggle : HToggle { }
}
