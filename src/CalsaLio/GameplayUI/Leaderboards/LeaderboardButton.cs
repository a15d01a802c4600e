/*
 * Button view for the leaderboard; its behavior lives in its mediators.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Leaderboards
{
	public class LeaderboardButton : HButton { }
}
