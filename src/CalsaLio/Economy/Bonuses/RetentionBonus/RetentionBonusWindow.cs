/*
 * Retention bonus window that shows an item icon and, while shown, spins two rosettes in opposite
 * directions without end. OnShow builds and plays a DOTween sequence, and OnHide kills it, so the
 * looping tween does not outlive the shown window.
 */
using DG.Tweening;
using CalsaLio.Windows;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    [RequireComponent(typeof(CanvasGroup))]
    public class RetentionBonusWindow : Window
    {
        [SerializeField] private Image itemIcon = default;

        [SerializeField] private Transform rightRosetteTransform = default;
        [SerializeField] private Transform leftRosetteTransform = default;
        /// <summary>
        /// Holds the running loop between OnShow and OnHide; it is null when nothing is playing.
        /// </summary>
        private Sequence rosettesSequence = default;

        private readonly Vector3 fullLapRotationValue = new Vector3(0, 0, 360f);
        [SerializeField] private float rosettesAngularLoopDuration = 10f;

        public void SetIcon(Sprite icon)
        {
            this.itemIcon.sprite = icon;
            gameObject.SetActive(true);
        }
        
        protected override void OnShow()
        {
            StartAnimations();
        }

        private void StartAnimations()
        {
            rosettesSequence = DOTween.Sequence();
            // Each rosette adds one full 360-degree lap per rosettesAngularLoopDuration seconds
            // (default 10) with linear easing. Join runs the left one at the same time in reverse,
            // and SetLoops(-1) repeats forever.
            rosettesSequence.Append(rightRosetteTransform.DOBlendableLocalRotateBy(fullLapRotationValue, rosettesAngularLoopDuration, RotateMode.LocalAxisAdd).SetEase(Ease.Linear))
                .Join(leftRosetteTransform.DOBlendableLocalRotateBy(fullLapRotationValue * -1, rosettesAngularLoopDuration, RotateMode.LocalAxisAdd).SetEase(Ease.Linear))
                .SetLoops(-1);
            
            rosettesSequence.Play();
        }
        
        protected override void OnHide()
        {
            if (rosettesSequence != null)
            {
                // Kill(false) stops the tween without completing it, leaving the rosettes at their
                // current angles.
                rosettesSequence.Kill(false);
                rosettesSequence = null;
            }
        }
    }
}
