/*
 * Gives each redirect link button the shared button sound mediator; no other mediator is bound to
 * it here.
 */
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.GameplayUI.RedirectLinks
{
    public class BindRedirectLinksCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<RedirectLinkButton>()
                .ToMediator<HButtonSoundMediator>();
        }
    }
}
