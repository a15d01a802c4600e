using System.Collections;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Core.Signals;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.GameplayUI.Continue
{
	/// <summary>
	/// The offer to continue after a loss, for a rewarded ad. It runs out after its time, which
	/// stands still while an ad shows; then, or when skipped, the game ends.
	/// </summary>
	public class ContinueModel
	{
		public const float OFFER_SECONDS = 5f;

		[Inject] private IAdsEnabledModel ads;
		[Inject] private OnContinueStartSignal continueStart;
		[Inject] private GameContinueSignal gameContinue;
		[Inject] private GameEndSignal gameEnd;

		private int offer;
		private bool isTimerStopped;

		public bool IsOffered { get; private set; }
		public float SecondsLeft { get; private set; }

		/// <summary>
		/// Offers to continue when the continue ad can be shown; otherwise the game ends at once.
		/// </summary>
		public void Offer()
		{
			if (!ads.IsAdReady(AdPlacement.Continue))
			{
				gameEnd.Dispatch();
				return;
			}

			IsOffered = true;
			isTimerStopped = false;
			SecondsLeft = OFFER_SECONDS;
			CoroutineManager.StartCoroutine(CountDown(++offer));
			continueStart.Dispatch();
		}

		public void StopTimer() => isTimerStopped = true;
		public void ResumeTimer() => isTimerStopped = false;

		public void Continue()
		{
			if (Close()) gameContinue.Dispatch();
		}

		public void Skip()
		{
			if (Close()) gameEnd.Dispatch();
		}

		private bool Close()
		{
			if (!IsOffered) return false;
			IsOffered = false;
			return true;
		}

		private IEnumerator CountDown(int thisOffer)
		{
			while (IsOffered && offer == thisOffer && SecondsLeft > 0)
			{
				if (!isTimerStopped) SecondsLeft -= Time.unscaledDeltaTime;
				yield return null;
			}

			if (offer == thisOffer) Skip();
		}
	}
}
