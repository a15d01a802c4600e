namespace CalsaLio.Auth
{
    /// <summary>
    /// Who the player is signed in as.
    /// </summary>
    public interface IAuthService
    {
        string UserID { get; }
        bool IsAnonymous { get; }
    }
}
