using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
	/// <summary>
	/// Sent when the player starts a new galaxy.
	/// </summary>
	public class NewLevelSignal : HSignal { }
}
