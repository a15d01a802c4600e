/*
 * Text view that shows the soft-currency amount as a whole number and can hide itself.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Currency
{
	public class SoftCurrencyView : HText
	{
		public void SetCurrency(int amount)
		{
			SetText(amount.ToString("0"));
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
