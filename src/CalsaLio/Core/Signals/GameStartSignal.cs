using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
	/// <summary>
	/// Sent when the first touch starts a game.
	/// </summary>
	public class GameStartSignal : HSignal { }
}
