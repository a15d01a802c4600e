/*
 * Button view for the rate prompt, mediated by RaterButtonMediator.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Rater.API
{
	public class RaterButton : HButton { }
}
