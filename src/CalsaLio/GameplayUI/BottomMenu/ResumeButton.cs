namespace CalsaLio.GameplayUI.BottomMenu
{
    /// <summary>
    /// Goes on with a paused game.
    /// </summary>
    public class ResumeButton : BottomMenuButton { }
}
