/*
 * On register, colours the view's graphic once with the theme config's colour at the view's index,
 * which must lie within that colour list.
 */
using CalsaLio.Config;
using CalsaLio.Strange;

namespace CalsaLio.Root
{
    public class UIColorMediator : HMediator<UIColor>
    {
        [Inject] private IConfigService configService;

        public override void OnRegister() => View.SetColor(configService.GetConfig<UIThemeConfig>().Colors[View.ColorIndex]);
    }
}
