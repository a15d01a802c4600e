using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
	/// <summary>
	/// Sent to go on after a pause.
	/// </summary>
	public class GameResumeSignal : HSignal { }
}
