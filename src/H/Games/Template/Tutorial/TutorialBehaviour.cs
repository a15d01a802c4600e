/*
 * Fades a list of UI graphics in when the object is enabled, then plays the attached Animation
 * clip driven by unscaled time. Hide fades them out and then disables the object. Each fade is one
 * DOTween sequence set to ignore time scale, and starting a new fade finishes the previous one
 * first. The isActive flag, set by Show and Hide, ends the animation loop once Hide is called.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace H.Games.Template.Tutorial
{
    [RequireComponent(typeof(Animation))]
    public class TutorialBehaviour : MonoBehaviour
    {
        [SerializeField] private List<MaskableGraphic> tutorialComponents;
        [SerializeField] private float fadeTime = 0.5f;

        private bool isActive;
        private Animation anim;
        private Sequence fadeSequence;

        private void Awake()
        {
            anim = GetComponent<Animation>();
            // Without an Animation the object disables itself rather than fading in and playing.
            if (anim == null)
            {
                gameObject.SetActive(false);
            }
        }

        private void OnEnable()
        {
            // A previous fade-out leaves every graphic at alpha 0, so alpha is restored before the
            // From fade-in reads it as its end value.
            ResetGraphicAlpha();
            Show();
        }

        private void ResetGraphicAlpha()
        {
            foreach (var tutorialComponent in tutorialComponents)
            {
                // Raises alpha to full so each graphic starts opaque; the From fade in then animates
                // from 0 up to this value.
                tutorialComponent.color += new Color(0, 0, 0, 1 - tutorialComponent.color.a);
            }
        }

        private void Show()
        {
            isActive = true;

            FadeIn();
        }

        public void Hide()
        {
            isActive = false;
            
            FadeOut();
        }

        private void FadeIn()
        {
            Fade(true, Play);
        }

        private void FadeOut()
        {
            Fade(false, Deactivate);
        }

        private void Fade(bool fadeIn, TweenCallback onComplete = null)
        {
            // Kill(true) completes the running sequence, which also fires its OnComplete, so Hide
            // during a fade-in still calls Play before fading out.
            fadeSequence.Kill(true);
            // SetUpdate(true) lets the fade run while Time.timeScale is 0.
            fadeSequence = DOTween.Sequence().SetUpdate(true);

            foreach (var tutorialComponent in tutorialComponents)
            {
                if (fadeIn)
                {
                   // From() swaps the ends, animating each graphic from alpha 0 up to its current
                   // alpha.
                   fadeSequence.Join(tutorialComponent.DOFade(0, fadeTime).From());
                }
                else
                {
                    fadeSequence.Join(tutorialComponent.DOFade(0, fadeTime));
                }
            }
            // Fade-in chains into Play, and fade-out chains into Deactivate.
            fadeSequence.OnComplete(onComplete);
            fadeSequence.Play();
        }

        private void Deactivate()
        {
            gameObject.SetActive(false);
        }

        private void Play()
        {
            StartCoroutine(PlayAnimationUnscaled());
        }

        /// <summary>
        /// Sets normalizedTime by hand each frame so the clip advances with real time even when the
        /// game is paused.
        /// </summary>
        private IEnumerator PlayAnimationUnscaled()
        {
            anim.Play();
            float currentTime = 0.0f;
            float clipLength = anim.clip.length;
            AnimationState animationState = anim[anim.clip.name];
            // The loop ends when the animation stops or when Hide clears isActive.
            while (anim.isPlaying && isActive)
            {
                // Time is clamped at the clip length; for a 2 s clip, 0.5 s elapsed gives
                // normalizedTime 0.25.
                currentTime = Mathf.Min(clipLength, currentTime + Time.unscaledDeltaTime);
                animationState.normalizedTime = currentTime / clipLength;
                // Looping clips restart from 0 once they reach the end; other clips stay on their
                // last frame.
                if (currentTime >= clipLength && animationState.wrapMode == WrapMode.Loop)
                {
                    currentTime = 0f;
                }
                yield return new WaitForEndOfFrame();
            }
            anim.Stop();
        }
    }
}
