/*
 * The ad services are picked by platform, each is wrapped in its own model, and the models get
 * their injections before Init hands them to the shared ads-enabled model. After that,
 * InterstitialsDisplayModel is bound for every context, and the editor's ad views are mapped to
 * their mediators. The consent passed to the MoPub services is the saved value read once here;
 * later changes have to go through SetConsent.
 */
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.Ads.Implementation.EditorAds;
using CalsaLio.Ads.Implementation.Models;
using CalsaLio.Ads.Implementation.Services;
using CalsaLio.Ads.Implementation.Services.MoPubService;
using CalsaLio.Config;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using UnityEngine;

namespace CalsaLio.Ads.ContextBinding {
    /// <summary>
    /// Makes the ad services the platform calls for (the editor's test panel, MoPub on a device,
    /// mock services elsewhere), the fullscreen and banner models on them, and hands those to the
    /// ads-enabled model.
    /// </summary>
    public class BindAdsProvidersCommand : HBindCommand {
        [Inject] private IAdsEnabledModel adsEnabledModel;
        [Inject] private IConfigService   configService;
        [Inject] private OnAdShowSignal   onAdShow;

        public override void Execute() {
            IFullscreenAdsProviderService fullscreenService;
            IBannerAdsProviderService     bannerService;
            if (Application.isEditor) {
                // The editor's fullscreen service is the only one here that is given the ad-show
                // signal.
                fullscreenService = new EditorFullscreenAdsService(onAdShow);
                bannerService     = new MockBannerAdsService();
            } else if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
                // Both MoPub services share the same MoPub block of AdsConfig.
                var moPub = configService.GetConfig<AdsConfig>().MoPub;
                // MoPubServiceBase starts the SDK only when it is not yet initialised, so building
                // two services here starts it once.
                fullscreenService = new MoPubFullScreenAdsService(moPub, AdsConsent.IsGiven);
                bannerService     = new MoPubBannerAdsService(moPub, AdsConsent.IsGiven);
            } else {
                fullscreenService = new MockFullscreenAdsService();
                bannerService     = new MockBannerAdsService();
            }

            var fullscreenAdsModel = new FullscreenAdsModel(fullscreenService);
            var bannerAdsModel     = new BannerAdsModel(bannerService);
            // The models are made with new rather than by the binder, so their [Inject] fields are
            // filled here before Init hands them over.
            injectionBinder.InjectInto(fullscreenAdsModel);
            injectionBinder.InjectInto(bannerAdsModel);
            adsEnabledModel.Init(fullscreenAdsModel, bannerAdsModel);

            // A singleton shared across contexts, which HInterstitialAdCommand injects to pace and
            // show interstitials.
            injectionBinder.Bind<InterstitialsDisplayModel>().ToSingleton().CrossContext();

            mediationBinder.BindView<EditorAdView>().ToMediator<EditorAdMediator>();
            // The editor's ad button gets two mediators: its own, and the click sound.
            mediationBinder.BindView<EditorAdButton>()
                .ToMediator<EditorAdButtonMediator>()
                .ToMediator<HButtonSoundMediator>();
        }
    }
}
