using UnityEngine.Events;

namespace CalsaLio.GameplayUI.CrossPromo.API
{
    /// <summary>
    /// The game promoted now; OnLoaded tells when its icon is ready.
    /// </summary>
    public interface ICrossPromo
    {
        event UnityAction<CrossPromoGame> OnLoaded;

        CrossPromoGame GameData { get; }

        bool IsReady();

        /// <summary>
        /// The promotion was seen; the next game is chosen.
        /// </summary>
        void SetWatched();
    }
}
