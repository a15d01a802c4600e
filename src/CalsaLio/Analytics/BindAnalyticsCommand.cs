/*
 * Registers analytics and the auth, profile and score models as singletons across contexts, so
 * every context injects the same instances.
 */
using CalsaLio.Auth;
using CalsaLio.Profile;
using CalsaLio.Score;
using CalsaLio.Strange;

namespace CalsaLio.Analytics
{
    /// <summary>
    /// Binds the analytics service, the event factory and the player's models it reads.
    /// </summary>
    public class BindAnalyticsCommand : HBindCommand
    {
        public override void Execute()
        {
            // Commands and mediators receive this through the interface; AnalyticsService appends
            // each event to its log file.
            injectionBinder.Bind<IAnalyticsService>().To<AnalyticsService>().ToSingleton().CrossContext();
            injectionBinder.Bind<AnalyticsEventFactory>().ToSingleton().CrossContext();
            injectionBinder.Bind<IAuthService>().To<AuthService>().ToSingleton().CrossContext();
            injectionBinder.Bind<IProfileModel>().To<ProfileModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IScoreModel>().To<ScoreModel>().ToSingleton().CrossContext();
        }
    }
}
