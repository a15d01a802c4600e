/*
 * Registers the economy and retention bonus signals and models as singletons shared across
 * contexts, so each injection anywhere gets the same instance.
 */
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.Economy.Currency;
using CalsaLio.Economy.Customization;
using CalsaLio.Strange;

namespace CalsaLio.Economy
{
    /// <summary>
    /// Binds the economy and retention bonus models and their signals for every context.
    /// </summary>
    public class BindEconomyCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<OnSoftCurrencySignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnCustomizationUnlockedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnCustomizationActivatedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnCustomizationUnlockFailedSignal>().ToSingleton().CrossContext();
            // A singleton, so every consumer sees one soft-currency balance.
            injectionBinder.Bind<IEconomyModel>().To<EconomyModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<RetentionBonusTimerUpdateSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<RetentionBonusChangedSignal>().ToSingleton().CrossContext();
            // Both interfaces map to one binding, so IRetentionBonusModel and IBonusesModel inject
            // the same RetentionBonusModel, and its countdown state is seen through either.
            injectionBinder.Bind<IRetentionBonusModel>().Bind<IBonusesModel>().To<RetentionBonusModel>().ToSingleton().CrossContext();
        }
    }
}
