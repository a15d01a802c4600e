/*
 * A click on the rater button creates the rate window through the window factory and shows it.
 */
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GameplayUI.Rater.Implementation
{
    public class RaterButtonMediator : HButtonMediator<RaterButton>
    {
        [Inject] private WindowFactory windowFactory;

        protected override void OnClick() => windowFactory.CreateWindow<RateWindow>().Show();
    }
}
