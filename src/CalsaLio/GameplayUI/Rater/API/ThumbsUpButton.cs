using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Rater.API
{
	/// <summary>
	/// Marker type for the rate window's thumbs-up button.
	/// </summary>
	public class ThumbsUpButton : HButton { }
}
