using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.TopBar
{
    /// <summary>
    /// Shows the level the player is on.
    /// </summary>
    public class LevelView : HText
    {
        public void SetLevel(int level) => SetText("LEVEL " + level);
    }
}
