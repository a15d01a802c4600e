using CalsaLio.Ads.Implementation.Mediators;
using CalsaLio.Strange;
using CalsaLio.Utils.UI;

namespace CalsaLio.Ads.ContextBinding {
    /// <summary>
    /// UI marked to move clear of the banner follows it.
    /// </summary>
    public class BindFittingForBannerCommand : HBindCommand {
        public override void Execute() {
            mediationBinder.BindView<VerticalPositionChanger>()
                .ToMediator<FittingPositionForBannerMediator>();
        }
    }
}
