namespace CalsaLio.API
{
    /// <summary>
    /// The framework's entry points for the game.
    /// </summary>
    public static class HApi
    {
        public static GameplayPlugin Gameplay { get; } = new GameplayPlugin();
    }
}
