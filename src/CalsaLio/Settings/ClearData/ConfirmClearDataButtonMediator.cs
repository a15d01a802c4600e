/*
 * On click, dispatches the clear-data signal and then makes the button non-interactable, so
 * further taps raise no more clicks.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings.ClearData
{
    public class ConfirmClearDataButtonMediator : HButtonMediator<ConfirmClearDataButton>
    {
        [Inject] private ClearDataSignal clearDataSignal;
        
        protected override void OnClick()
        {
            clearDataSignal.Dispatch();
            View.DisableButton();
        }
    }
}
