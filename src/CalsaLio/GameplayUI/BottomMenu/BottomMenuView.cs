/*
 * Switches the bottom menu between game states. It hides the buttons of the old state that the new
 * one lacks, then shows the new state's active buttons one by one, each after a growing delay.
 * shownButtons carries what the last state showed, so the next switch knows what to hide; Hide
 * drops every button and clears that list.
 */
using System.Collections.Generic;
using System.Linq;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.GameplayUI.BottomMenu
{
    /// <summary>
    /// Shows the buttons of each game state, one after another, and hides the others.
    /// </summary>
    public class BottomMenuView : View
    {
        [SerializeField] private List<BottomMenuButton> startButtons = new List<BottomMenuButton>();
        [SerializeField] private List<BottomMenuButton> gameplayButtons = new List<BottomMenuButton>();
        [SerializeField] private List<BottomMenuButton> pauseButtons = new List<BottomMenuButton>();
        [SerializeField] private List<BottomMenuButton> continueButtons = new List<BottomMenuButton>();
        [SerializeField] private List<BottomMenuButton> resultButtons = new List<BottomMenuButton>();
        [SerializeField] private List<BottomMenuButton> restartButtons = new List<BottomMenuButton>();
        [SerializeField] private float delayBetweenButtons = 0.05f;

        /// <summary>
        /// Only the active buttons of the last state; empty after Hide.
        /// </summary>
        private List<BottomMenuButton> shownButtons = new List<BottomMenuButton>();

        /// <summary>
        /// Distinct, because one button may sit in several state lists and should be hidden once.
        /// </summary>
        private IEnumerable<BottomMenuButton> AllButtons =>
            startButtons.Concat(gameplayButtons).Concat(pauseButtons).Concat(continueButtons).Concat(resultButtons).Concat(restartButtons).Distinct();

        public void Hide(bool shouldAnimate)
        {
            foreach (var button in AllButtons)
            {
                button.Hide(0, shouldAnimate);
            }

            shownButtons.Clear();
        }

        public void SetStartState() => SetState(startButtons);
        public void SetGameplayState() => SetState(gameplayButtons);
        public void SetPauseState() => SetState(pauseButtons);
        public void SetContinueState() => SetState(continueButtons);
        public void SetResultState() => SetState(resultButtons);
        public void SetRestartState() => SetState(restartButtons);

        /// <summary>
        /// Buttons switched off, such as remove-ads once bought, stay hidden.
        /// </summary>
        private void SetState(List<BottomMenuButton> buttons)
        {
            // Buttons the new state also lists are not hidden, only shown again.
            foreach (var button in shownButtons.Except(buttons))
            {
                button.Hide();
            }

            var delay = 0f;
            // With the 0.05 default and three active buttons, the delays are 0, 0.05 and 0.10.
            foreach (var button in buttons.Where(b => b.IsButtonActive))
            {
                button.Show(delay);
                delay += delayBetweenButtons;
            }

            // Built from the same filter, so the next Except compares against what was actually
            // shown.
            shownButtons = buttons.Where(b => b.IsButtonActive).ToList();
        }
    }
}
