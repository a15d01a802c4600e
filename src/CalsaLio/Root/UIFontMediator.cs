/*
 * On register, sets the view's text font once to the font in the theme config.
 */
using CalsaLio.Config;
using CalsaLio.Strange;

namespace CalsaLio.Root
{
    public class UIFontMediator : HMediator<UIFont>
    {
        [Inject] private IConfigService configService;

        public override void OnRegister() => View.SetFont(configService.GetConfig<UIThemeConfig>().Font);
    }
}
