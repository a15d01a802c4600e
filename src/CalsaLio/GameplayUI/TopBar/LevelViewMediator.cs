/*
 * Shows the saved current level when the view registers, then follows each CurrentLevelSignal
 * dispatch until the view is removed.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.TopBar
{
    public class LevelViewMediator : HMediator<LevelView>
    {
        [Inject] private ILifetimeStatistics lifetimeStatistics;
        [Inject] private CurrentLevelSignal currentLevel;

        public override void OnRegister()
        {
            View.SetLevel(lifetimeStatistics.CurrentLevel);
            currentLevel.AddListener(View.SetLevel);
        }

        /// <summary>
        /// Removing the same method added on register stops the signal from calling this view after
        /// it is gone.
        /// </summary>
        public override void OnRemove() => currentLevel.RemoveListener(View.SetLevel);
    }
}
