using CalsaLio.Ads.Implementation.Configs;

namespace CalsaLio.Ads.Implementation.Services.MoPubService
{
    /// <summary>
    /// Shared base for the MoPub services: starts the SDK once with the app's id and passes the
    /// player's consent to it.
    /// </summary>
    public abstract class MoPubServiceBase
    {
        protected readonly AdsProviderConfig config;

        protected MoPubServiceBase(AdsProviderConfig config, bool consent)
        {
            this.config = config;
            if (!isInitialised) MoPubAndroid.InitializeSdk(config.AppID);
            SetConsent(consent);
        }

        protected static bool isInitialised => MoPubAndroid.IsSdkInitialized;

        public string ProviderID => "mopub";

        public void SetConsent(bool consent)
        {
            if (consent) MoPubAndroid.GrantConsent();
            else MoPubAndroid.RevokeConsent();
        }
    }
}
