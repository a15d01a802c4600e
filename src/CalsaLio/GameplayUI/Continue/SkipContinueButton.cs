using CalsaLio.GameplayUI.BottomMenu;

namespace CalsaLio.GameplayUI.Continue
{
	/// <summary>
	/// Turns down the offer to continue.
	/// </summary>
	public class SkipContinueButton : BottomMenuButton { }
}
