using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
	/// <summary>
	/// Sent to play again from a fresh map.
	/// </summary>
	public class GameRestartSignal : HSignal { }
}
