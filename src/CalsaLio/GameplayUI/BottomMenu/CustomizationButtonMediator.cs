/*
 * Each click builds a new customization window through the window factory and shows it at once.
 */
using CalsaLio.Economy.Customization;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class CustomizationButtonMediator : HButtonMediator<CustomizationButton>
    {
        [Inject] private WindowFactory windowFactory;

        protected override void OnClick() => windowFactory.CreateWindow(new CustomizationWindowConstructor()).Show();
    }
}
