/*
 * Binds the top bar's level view to the mediator that shows the current level.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.TopBar
{
    public class BindTopBarCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<LevelView>()
                .ToMediator<LevelViewMediator>();
        }
    }
}
