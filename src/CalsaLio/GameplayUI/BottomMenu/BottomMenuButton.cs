/*
 * A bottom menu button that slides and scales in and out with DOTween on unscaled time, so it
 * keeps animating when Time.timeScale is 0. Show and Hide each kill the running sequence before
 * starting their own, and both toggle the button's parent object, so everything under that parent
 * appears and disappears with it. Clicking is enabled only once Show finishes and is disabled as
 * soon as Hide starts.
 */
using DG.Tweening;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class BottomMenuButton : HButton
    {
        private Sequence animationSequence;    
        private bool isButtonActive = true;

        public bool IsButtonActive
        {
            get => isButtonActive;
            // Setting this to false hides the button at once, without animation. Setting it to
            // true does not show the button again; that takes a Show call.
            set
            {
                isButtonActive = value;
                if (!isButtonActive)
                {
                    Hide(0, false);
                }
            }
        }    
    
        public event UnityAction OnRefreshState;
        public void RefreshState() => OnRefreshState.Dispatch();

        public override float Show(float delay = 0)
        {
            ResetSequence();
        
            var rect = GetComponent<RectTransform>();
            animationSequence = DOTween.Sequence();
            animationSequence.Append(rect.DOAnchorPosY(0, fadeAnimationTime).SetEase(Ease.OutBack));
            animationSequence.Join(transform.DOScale(Vector3.one, fadeAnimationTime).SetEase(Ease.OutBack));
            animationSequence
                .SetUpdate(true)
                .OnStart(() => { SetAnchorActive(true); })
                .OnComplete(() => { MyButton.interactable = true; })
                .SetDelay(delay);

            return animationSequence.Duration(true);
        }

        public override float Hide(float delay = 0, bool shouldAnimate = true)
        {
            ResetSequence();
            MyButton.interactable = false;

            var rect = GetComponent<RectTransform>();
            animationSequence = DOTween.Sequence();
            // Slides the button down by its own height; for a rect 120 units tall, the anchored Y
            // ends at -120.
            animationSequence.Append(
                rect.DOAnchorPosY(-rect.rect.height, fadeAnimationTime).SetEase(Ease.InBack));
            animationSequence.Join(transform.DOScale(Vector3.zero, fadeAnimationTime).SetEase(Ease.InBack));
            animationSequence
                .SetUpdate(true)
                .OnComplete(() => { SetAnchorActive(false); })
                .SetDelay(delay);

            // Without animation, the sequence jumps to its end pose and the parent is switched off
            // directly. The method returns 0, so callers have nothing to wait for.
            if (!shouldAnimate)
            {
                animationSequence.Complete();
                SetAnchorActive(false);
                return 0;
            }

            return animationSequence.Duration(true);
        }

        private void ResetSequence()
        {
            animationSequence?.Kill();
        }

        public void SetAnchorActive(bool isActive)
        {
            var anchor = transform.parent.gameObject;
            anchor.SetActive(isActive);            
        }   
    }
}
