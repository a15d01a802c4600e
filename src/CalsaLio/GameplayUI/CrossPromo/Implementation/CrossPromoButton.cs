/*
 * Button showing a promoted game's icon that slides in from the mirrored side of the screen and
 * then shakes in a loop until stopped, reporting show and click events with the game's name. Show
 * and Hide only toggle the GameObject and return zero; motion is driven separately through SlideIn
 * and SlideOut, which the mediator calls around them.
 */
using DG.Tweening;
using CalsaLio.Strange;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Vector3 = UnityEngine.Vector3;

namespace CalsaLio.GameplayUI.CrossPromo.Implementation
{
	public class CrossPromoButton : HButton
	{
		[SerializeField]
		private Transform destination;
		[SerializeField]
		private Image promotedGameImage;

		[Header("Animation Parameters")]
		[SerializeField]
		private float shakeDuration = 1.5f;
		[SerializeField]
		private float shakePower = 0.25f;
		[SerializeField]
		private float delayBetweenShakes= 1.5f;
		[SerializeField] 
		private float slideInDuration = 1.5f;
		
		private string promotedGameName;
		private Sequence shakeSeq;

		public event UnityAction<string> OnGameShow;
		public event UnityAction<string> OnGameClick;

		private Vector3 OnScreenPosition => destination.position;

		/// <summary>
		/// Mirrors the destination across world x = 0: a destination at x = 3 gives a start at x =
		/// -3, with y and z unchanged.
		/// </summary>
		private Vector3 OffScreenPosition
		{
			get
			{
				float offScreenX = destination.position.x * (-1);
				return destination.position.Modify(x: offScreenX);
			}
		}

		public void ChangePromotedGame(Sprite promotedGameIcon, string bundleId)
		{
			promotedGameImage.sprite = promotedGameIcon;
			promotedGameName = GameName.BundleIdToGameName(bundleId);
		}

		/// <summary>
		/// Reports the click with the game name before the base button handling runs.
		/// </summary>
		public override void TriggerClick()
		{
			OnGameClick.Dispatch(promotedGameName);
			base.TriggerClick();
		}

		public void SetToOrigin()
		{
			transform.position = OffScreenPosition;
		}

		/// <summary>
		/// Kills any earlier sequence first so loops never stack; the delay sits inside the looped
		/// step, so a pause repeats before every shake.
		/// </summary>
		private void StartShake()
		{
			StopShake();
			shakeSeq = DOTween.Sequence();
			shakeSeq.Append(transform.DOShakeScale(shakeDuration, shakePower).SetDelay(delayBetweenShakes));
			shakeSeq.SetLoops(int.MaxValue);
			shakeSeq.Play();
		}

		public void StopShake()
		{
			shakeSeq?.Kill();
		}

		public void SlideIn()
		{
			// Cancels any tween on this transform and snaps to the off-screen start, so each
			// slide-in begins from the same place; the shake starts only once the move completes.
			transform.DOKill();
			SetToOrigin();
			transform.DOMove(OnScreenPosition, slideInDuration)
					.SetEase(Ease.InQuint)
					.OnComplete(StartShake);
		}

		public void SlideOut(TweenCallback onComplete = null)
		{
			StopShake();
			// Cancels a running slide-in so its completion cannot start the shake after hiding.
			transform.DOKill();
			// Leaves in half the slide-in time, then runs the caller's callback.
			transform.DOMove(OffScreenPosition, slideInDuration / 2f)
					.SetEase(Ease.OutQuint)
					.OnComplete(onComplete);
		}

		public override float Show(float delay = 0f)
		{
			gameObject.SetActive(true);
			OnGameShow.Dispatch(promotedGameName);
			return 0f;
		}

		public override float Hide(float delay = 0, bool shouldAnimate = true)
		{
			gameObject.SetActive(false);
			return 0f;
		}

		public bool IsActive()
		{
			return gameObject.activeInHierarchy;
		}
	}
}
