using CalsaLio.Windows;

namespace CalsaLio.GameplayUI.Rater.API
{
	/// <summary>
	/// Asks whether the player likes the game: thumbs-up rates it, thumbs-down opens the feedback window.
	/// </summary>
	public class RateWindow : Window { }
}
