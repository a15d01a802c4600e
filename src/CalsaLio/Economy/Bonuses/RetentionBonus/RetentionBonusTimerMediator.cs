/*
 * Connects the retention bonus timer view to the injected retention model. On registration it
 * sends timer ticks straight to the view and listens for bonus changes. It also refreshes whenever
 * the view is re-enabled, and refreshes once immediately. A null bonus hides the view, and
 * otherwise the model's seconds are shown. OnRemove detaches the same three handlers.
 */
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    public class RetentionBonusTimerMediator : HMediator<RetentionBonusTimerView>
    {
        [Inject] private IRetentionBonusModel retentionModel;
        
        public override void OnRegister()
        {
            base.OnRegister();
            retentionModel.OnTimerUpdate.AddListener(View.SetBonusSecondsLeft);
            retentionModel.OnChangeBonus.AddListener(OnChangeBonus);
            View.OnEnableView += RefreshView;
            RefreshView();
        }

        private void OnChangeBonus(Data.IBonusData bonusData)
        {
            if (bonusData == null)
            {
                View.Hide();
            }
            else
            {
                // Activating an inactive object fires the view's OnEnable, which calls
                // RefreshView, so the seconds are filled in then.
                View.Show();
            }
        }

        private void RefreshView()
        {
            var bonusData = retentionModel.GetBonusData();
            if (bonusData == null)
            {
                View.Hide();
            }
            else
            {
                View.SetBonusSecondsLeft(retentionModel.SecondsToCollect);   
            }
        }

        public override void OnRemove()
        {
            base.OnRemove();
            retentionModel.OnTimerUpdate.RemoveListener(View.SetBonusSecondsLeft);
            retentionModel.OnChangeBonus.RemoveListener(OnChangeBonus);
            View.OnEnableView -= RefreshView;
        }
    }
}
