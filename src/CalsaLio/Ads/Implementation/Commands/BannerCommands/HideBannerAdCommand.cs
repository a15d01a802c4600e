using CalsaLio.Ads.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.Ads.Implementation.Commands.BannerCommands {
    /// <summary>
    /// Takes the banner away while a fullscreen ad shows.
    /// </summary>
    public class HideBannerAdCommand : HCommand {
        [Inject] private IAdsEnabledModel ads;

        public override void Execute() => ads.DestroyBanner();
    }
}
