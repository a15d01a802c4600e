using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue
{
	/// <summary>
	/// Sent after a loss when the player is offered to continue.
	/// </summary>
	public class OnContinueStartSignal : HSignal { }
}
