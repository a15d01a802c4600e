using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
	/// <summary>
	/// Sent when the player dies.
	/// </summary>
	public class GameLostSignal : HSignal { }
}
