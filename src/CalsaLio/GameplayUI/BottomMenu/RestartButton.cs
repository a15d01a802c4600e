namespace CalsaLio.GameplayUI.BottomMenu
{
    /// <summary>
    /// Restarts the game from the pause menu.
    /// </summary>
    public class RestartButton : BottomMenuButton { }
}
