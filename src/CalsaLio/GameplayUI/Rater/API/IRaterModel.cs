namespace CalsaLio.GameplayUI.Rater.API
{
    public interface IRaterModel
    {
        /// <summary>
        /// Takes the player to the game's store page to rate it.
        /// </summary>
        void Rate();
    }
}
