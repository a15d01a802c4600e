using strange.extensions.mediation.api;

namespace CalsaLio.Utils.Extensions
{
    public static class MediationBinderExtensions
    {
        /// <summary>
        /// The binding of a view bound before, to add mediators to it.
        /// </summary>
        public static IMediationBinding GetMediationBinding<T>(this IMediationBinder mediationBinder) => mediationBinder.GetBinding<T>();
    }
}
