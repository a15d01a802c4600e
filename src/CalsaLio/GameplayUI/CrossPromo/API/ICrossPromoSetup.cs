/*
 * Takes the config that the cross-promotion is set up from.
 */
namespace CalsaLio.GameplayUI.CrossPromo.API
{
    public interface ICrossPromoSetup
    {
        void Setup(CrossPromoConfig config);
    }
}
