using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.GameplayUI.Score
{
    /// <summary>
    /// Shows the running game's score, or the best score.
    /// </summary>
    public class ScoreView : HText
    {
        [SerializeField] private bool isBest;

        public bool IsBest => isBest;
    }
}
