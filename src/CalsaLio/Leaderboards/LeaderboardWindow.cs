using CalsaLio.Windows;

namespace CalsaLio.Leaderboards
{
    /// <summary>
    /// Window type for the leaderboards screen.
    /// </summary>
    public class LeaderboardWindow : Window { }
}
