using CalsaLio.GameplayUI.BottomMenu;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.GameplayUI.Continue
{
	/// <summary>
	/// Asks for the continue ad; shows the time left to decide.
	/// </summary>
	public class ContinueButton : BottomMenuButton
	{
		[SerializeField] private Image timer;

		public void SetTimeLeft(float part) => timer.fillAmount = part;
	}
}
