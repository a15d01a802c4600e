using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
	/// <summary>
	/// Sent when the player finishes a galaxy.
	/// </summary>
	public class EndLevelSignal : HSignal { }
}
