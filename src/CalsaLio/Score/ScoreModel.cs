using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Score
{
    /// <summary>
    /// The score of the running game and the best one, kept in saved prefs.
    /// </summary>
    public class ScoreModel : IScoreModel
    {
        private readonly IntPP bestScore = new IntPP("CalsaLio.Score.bestScore", 0);

        public int Score { get; private set; }
        public int BestScore => bestScore;

        public void SetScore(int score)
        {
            Score = score;
            if (score > bestScore) bestScore.Value = score;
        }
    }
}
