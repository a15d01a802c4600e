using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Rater.API
{
	/// <summary>
	/// Marker type for the rate window's thumbs-down button.
	/// </summary>
	public class ThumbsDownButton : HButton { }
}
