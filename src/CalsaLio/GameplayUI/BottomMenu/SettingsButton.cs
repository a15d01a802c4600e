namespace CalsaLio.GameplayUI.BottomMenu
{
    /// <summary>
    /// Opens the settings window.
    /// </summary>
    public class SettingsButton : BottomMenuButton { }
}
