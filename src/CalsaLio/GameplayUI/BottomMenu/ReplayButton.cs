namespace CalsaLio.GameplayUI.BottomMenu
{
    /// <summary>
    /// Plays again after a game ended.
    /// </summary>
    public class ReplayButton : BottomMenuButton { }
}
