/*
 * Button that records whether it is shown, so its mediator can tell when losing app focus should
 * pause the game.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Strange;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.GameplayUI
{
	public class PauseButton : HButton
	{
		public bool IsVisible { get; private set; }

		public override float Show(float delay = 0f)
		{
			IsVisible = true;
			return base.Show(delay);
		}

		public override float Hide(float delay = 0, bool shouldAnimate = true)
		{
			IsVisible = false;
			return base.Hide(delay, shouldAnimate);
		}
	}
}
