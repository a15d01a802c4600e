using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
	/// <summary>
	/// Sent when a lost game is over, with no continue.
	/// </summary>
	public class GameEndSignal : HSignal { }
}
