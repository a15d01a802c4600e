using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
	/// <summary>
	/// Sent to bring the player back after a loss.
	/// </summary>
	public class GameContinueSignal : HSignal { }
}
