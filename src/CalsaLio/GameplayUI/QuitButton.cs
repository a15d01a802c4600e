/*
 * Button view that opens the quit window; its behavior lives in its mediator.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI
{
	public class QuitButton : HButton { }
}
