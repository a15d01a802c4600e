namespace CalsaLio.GameplayUI.BottomMenu
{
    /// <summary>
    /// Opens the customization shop.
    /// </summary>
    public class CustomizationButton : BottomMenuButton { }
}
