namespace CalsaLio.GameplayUI.BottomMenu
{
    /// <summary>
    /// Buys the removal of ads.
    /// </summary>
    public class RemoveAdsBottomButton : BottomMenuButton { }
}
