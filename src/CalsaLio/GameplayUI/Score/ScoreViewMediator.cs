/*
 * Each frame writes the score model's best or running score, as the view's flag picks, into the
 * view's text.
 */
using CalsaLio.Score;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Score
{
    public class ScoreViewMediator : HMediator<ScoreView>
    {
        [Inject] private IScoreModel score;

        private void Update() => View.SetText((View.IsBest ? score.BestScore : score.Score).ToString());
    }
}
