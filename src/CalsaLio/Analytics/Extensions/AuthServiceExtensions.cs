/*
 * Labels the player's user id for analytics as anonymous or registered.
 */
using CalsaLio.Auth;

namespace CalsaLio.Analytics.Extensions
{
    public static class AuthServiceExtensions
    {
        public static string GetUserIDType(this IAuthService auth) => auth.IsAnonymous ? "anonymous" : "registered";
    }
}
