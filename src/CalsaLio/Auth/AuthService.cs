using CalsaLio.Firebase;

namespace CalsaLio.Auth
{
    /// <summary>
    /// The player as Firebase auth has signed them in.
    /// </summary>
    public class AuthService : IAuthService
    {
        public string UserID => HFirebaseAuth.Instance.CurrentUser.UserId;
        public bool IsAnonymous => HFirebaseAuth.Instance.CurrentUser.IsAnonymous;
    }
}
