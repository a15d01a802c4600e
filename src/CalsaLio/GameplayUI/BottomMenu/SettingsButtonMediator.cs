/*
 * Each click creates the settings window by type through the window factory and shows it.
 */
using CalsaLio.Settings;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class SettingsButtonMediator : HButtonMediator<SettingsButton>
    {
        [Inject] private WindowFactory windowFactory;

        protected override void OnClick() => windowFactory.CreateWindow<SettingsWindow>().Show();
    }
}
