/*
 * A thumbs-down in the rate window creates the feedback window through the window factory and
 * shows it, rather than going to the store.
 */
using CalsaLio.Feedback.API;
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GameplayUI.Rater.Implementation
{
    public class ThumbsDownButtonMediator : HButtonMediator<ThumbsDownButton>
    {
        [Inject] private WindowFactory windowFactory;

        protected override void OnClick() => windowFactory.CreateWindow<FeedbackWindow>().Show();
    }
}
