/*
 * Unity view that shows a countdown through a TimerField and toggles its own GameObject. It raises
 * OnEnableView each time it is enabled, so a mediator can refresh it.
 */
using System;
using DG.Tweening;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.UI;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    public class RetentionBonusTimerView : View
    {
        public event UnityAction OnEnableView;
        
        [SerializeField] private TimerField timerField = default;
        
        protected void OnEnable()
        {
            OnEnableView.Dispatch();
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }
        
        public void SetBonusSecondsLeft(int seconds)
        {
            // Exactly zero hides the view; any other value, including negatives, is converted to a
            // TimeSpan and shown.
            if (seconds == 0)
            {
                Hide();
                return;
            }
            
            timerField.SetTime(TimeSpan.FromSeconds(seconds));
        }
    }
}
