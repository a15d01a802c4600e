/*
 * Binds each score view to the mediator that keeps its text on the running or best score.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Score
{
    public class BindScoreViewsCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<ScoreView>()
                .ToMediator<ScoreViewMediator>();
        }
    }
}
