/*
 * Gives the letter collection button only the shared button sound mediator; no other mediator is
 * bound to it here.
 */
using CalsaLio.LetterCollection.Implementation.View.Buttons;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.LetterCollection.ContextBinding
{
    public class BindLettersUICommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<LettersButton>()
                .ToMediator<HButtonSoundMediator>();
        }
    }
}
