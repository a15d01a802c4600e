/*
 * Binds the rater model across contexts and wires the rate button and the rate window's two thumbs
 * buttons to their mediators. Each thumbs button gets a mediator for its choice, one that closes
 * the window, and one for its click sound.
 */
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.GameplayUI.Rater.Implementation;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using CalsaLio.Windows;

namespace CalsaLio.GameplayUI.Rater.ContextBinding
{
	public class BindRaterCommand : HBindCommand
	{
		public BindRaterCommand() { }

		public override void Execute()
		{
			injectionBinder.Bind<IRaterModel>().To<RaterModel>().CrossContext();
			mediationBinder.BindView<RaterButton>().ToMediator<RaterButtonMediator>();
			// The rate window opens under the root context's view, which runs this command too.
			mediationBinder.BindView<ThumbsUpButton>()
				.ToMediator<ThumbsUpButtonMediator>()
				.ToMediator<CloseWindowButtonMediator>()
				.ToMediator<HButtonSoundMediator>();
			mediationBinder.BindView<ThumbsDownButton>()
				.ToMediator<CloseWindowButtonMediator>()
				.ToMediator<ThumbsDownButtonMediator>()
				.ToMediator<HButtonSoundMediator>();
		}
	}
}
