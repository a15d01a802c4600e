/*
 * Button view that passes Unity button clicks on as its own OnClick event and animates its scale
 * with DOTween on show, hide, press and release. Show activates the object and scales it to one;
 * the button becomes interactable and raises OnShow only when that tween completes. Hide makes the
 * button non-interactable at once and deactivates the object after it has scaled to zero. The
 * tweens ignore the time scale, so they still run while the game is paused.
 */
using DG.Tweening;
using CalsaLio.Utils.Extensions;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CalsaLio.Strange
{
    [RequireComponent(typeof(Button))]
    public class HButton : View, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField] protected float fadeAnimationTime = 0.5f;
        [SerializeField] private float holdAnimationTime = 0.15f;
        [SerializeField] private float holdAnimationScale = 1.1f;

        private Button myButton;

        public Button MyButton
        {
            // Looks up the Button on first access and caches it; RequireComponent makes sure one
            // exists.
            get { return myButton == null ? myButton = GetComponent<Button>() : myButton; }
        }

        public event UnityAction OnClick;
        public event UnityAction OnShow;

        /// <summary>
        /// The listener is added on enable and removed on disable, so re-enabling the button does
        /// not stack duplicate listeners.
        /// </summary>
        protected virtual void OnEnable() => MyButton.onClick.AddListener(TriggerClick);
        protected virtual void OnDisable() => MyButton.onClick.RemoveListener(TriggerClick);
        
		protected internal virtual void DisableButton() => MyButton.interactable = false;
		protected internal virtual void EnableButton() => MyButton.interactable = true;
        
        public virtual void TriggerClick() => OnClick.Dispatch();

        public virtual float Show(float delay = 0f)
        {
	        gameObject.SetActive(true);
			// Killing running tweens first stops an unfinished hide from completing and
			// deactivating the object after this show.
			transform.DOKill();
			Tween tween = ScaleAnimating(Vector3.one, fadeAnimationTime)
		          .SetDelay(delay)
		          .OnComplete(OnShowCompletedHandler)
		          .SetUpdate(true)
		          .SetEase(Ease.OutBack);
            // The returned duration excludes the delay, so a caller waiting for the end of a
            // delayed show must add the delay itself.
            return tween.Duration();
        }

        public float Hide(bool shouldAnimate) => Hide(0f, shouldAnimate);

        public virtual float Hide(float delay = 0f, bool shouldAnimate = true)
        {
			MyButton.interactable = false;
			transform.DOKill();
			Tween tween = ScaleAnimating(Vector3.zero, fadeAnimationTime)
		          .SetDelay(delay)
		          .OnComplete(() => gameObject.SetActive(false))
		          .SetUpdate(true)
		          .SetEase(Ease.InBack);

			// Complete jumps straight to the end and runs OnComplete, so without animation the
			// object is deactivated right away.
			if (!shouldAnimate)
				tween.Complete();
			
            return tween.Duration();
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
	        // Press feedback is skipped while the button is non-interactable, for example during
	        // show or after hide.
	        if (!MyButton.interactable)
				return;
	        
            // With the defaults, the button grows to a scale of 1.1 over 0.15 seconds.
            ScaleAnimating(Vector3.one * holdAnimationScale, holdAnimationTime)
                .SetEase(Ease.OutBack);
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
	        if (!MyButton.interactable)
				return;
	        
            ScaleAnimating(Vector3.one, holdAnimationTime)
                .SetEase(Ease.InBack);
        }

        private Tween ScaleAnimating(Vector3 scale, float duration)
        {
	        return transform.DOScale(scale, duration)
		        .SetUpdate(true);
        }
        
        private void OnShowCompletedHandler()
        {
			MyButton.interactable = true;
			OnShow.Dispatch();
		}
    }
}
