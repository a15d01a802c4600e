/*
 * Fills a RetentionBonusWindow with the icon given at construction, or hides the window through
 * the window model when no icon was given.
 */
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    public class RetentionBonusWindowConstructor : IWindowConstructor<RetentionBonusWindow>
    {
        [Inject] private IWindowModel windowModel;
        private readonly Sprite icon;

        /// <summary>
        /// Leaves icon null, so Construct hides the window.
        /// </summary>
        public RetentionBonusWindowConstructor()
        {
        }
        
        public RetentionBonusWindowConstructor(Sprite icon)
        {
            this.icon = icon;
        }

        public void Construct(RetentionBonusWindow window)
        {
            if(icon == null)
            {
                windowModel.Hide(window, true);
            }
            else
            {
                window.SetIcon(icon);   
            }
        }
    }
}
