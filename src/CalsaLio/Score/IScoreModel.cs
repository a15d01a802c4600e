namespace CalsaLio.Score
{
    public interface IScoreModel
    {
        int Score { get; }
        int BestScore { get; }

        /// <summary>
        /// The running game's score; a new best is kept.
        /// </summary>
        void SetScore(int score);
    }
}
