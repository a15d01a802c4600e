using CalsaLio.API;
using CalsaLio.Strange;

namespace CalsaLio.Root
{
	/// <summary>
	/// Gives the game its side of the framework: the game-state signals, statistics and score.
	/// </summary>
	public class InitGameplayCommand : HCommand
	{
		public override void Execute() => injectionBinder.InjectInto(HApi.Gameplay);
	}
}
