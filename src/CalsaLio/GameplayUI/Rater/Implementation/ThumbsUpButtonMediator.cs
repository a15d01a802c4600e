/*
 * A thumbs-up in the rate window hands over to the injected rater model's Rate method.
 */
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Rater.Implementation
{
    public class ThumbsUpButtonMediator : HButtonMediator<ThumbsUpButton>
    {
        [Inject] private IRaterModel rater;

        protected override void OnClick() => rater.Rate();
    }
}
