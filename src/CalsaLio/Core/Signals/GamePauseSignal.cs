using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
	/// <summary>
	/// Sent to pause play.
	/// </summary>
	public class GamePauseSignal : HSignal { }
}
