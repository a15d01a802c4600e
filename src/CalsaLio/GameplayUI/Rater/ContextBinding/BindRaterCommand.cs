using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.GameplayUI.Rater.Implementation;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Rater.ContextBinding
{
	public class BindRaterCommand : HBindCommand
	{
		public BindRaterCommand() { }

		public override void Execute()
		{
			// Cross-context so the rater model is shared with other contexts, not held only here.
			injectionBinder.Bind<IRaterModel>().To<RaterModel>().CrossContext();
			mediationBinder.BindView<RaterButton>().ToMediator<RaterButtonMediator>();
		}
	}
}
