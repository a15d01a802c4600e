using CalsaLio.Economy.Currency;
using CalsaLio.GameplayUI.Currency;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Economy.Bonuses.Currency.Commands
{
    /// <summary>
    /// Binds the soft-currency label and icon, and the button that gives currency for an ad.
    /// </summary>
    public class BindCurrencyViewsCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<SoftCurrencyView>()
                .ToMediator<SoftCurrencyMediator>();

            mediationBinder.BindView<SoftCurrencyIcon>()
                .ToMediator<SoftCurrencyIconMediator>();

            mediationBinder.BindView<CurrencyBonusButton>()
                .ToMediator<CurrencyBonusButtonMediator>()
                .ToMediator<HButtonSoundMediator>();
        }
    }
}
