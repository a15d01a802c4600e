/*
 * The mediator subscribes to the cross-promo button's show and click events on register and drops
 * them on remove, so a removed view logs nothing more. Both events go through one helper that adds
 * the game and st1=menu.
 */
using CalsaLio.GameplayUI.CrossPromo.Implementation;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    /// <summary>
    /// Logs when a promoted game is shown and when it is clicked, with its name.
    /// </summary>
    public class CrossPromoAnalyticsMediator : HMediator<CrossPromoButton>
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;

        public override void OnRegister()
        {
            View.OnGameShow += OnGameShow;
            View.OnGameClick += OnGameClick;
        }

        public override void OnRemove()
        {
            // The same method groups are removed; without this, a removed mediator would still
            // log.
            View.OnGameShow -= OnGameShow;
            View.OnGameClick -= OnGameClick;
        }

        private void OnGameShow(string game) => Log("crosspromo_show", game);
        private void OnGameClick(string game) => Log("crosspromo_click", game);

        /// <summary>
        /// Parameter order is game first, then st1.
        /// </summary>
        private void Log(string eventName, string game) =>
            analytics.LogEvent(factory.CreateEvent(eventName).Parameter("game", game).ST1("menu"));
    }
}
