/*
 * Binds the leaderboard button to two mediators: one for its visibility and click, one for its
 * click sound.
 */
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.GameplayUI.Leaderboards
{
	public class BindLeaderboardsButtonCommand : HBindCommand
	{
		public BindLeaderboardsButtonCommand() { }

		public override void Execute()
		{
			mediationBinder.BindView<LeaderboardButton>()
					.ToMediator<LeaderboardButtonMediator>()
					.ToMediator<HButtonSoundMediator>();
		}
	}
}
