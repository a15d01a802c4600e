using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
	/// <summary>
	/// Sent with the level's number when a level begins.
	/// </summary>
	public class CurrentLevelSignal : HSignal<int> { }
}
