using UnityEngine.Events;

namespace CalsaLio.Utils.Extensions
{
    /// <summary>
    /// Raise events that may have no subscribers.
    /// </summary>
    public static class UnityActionExtensions
    {
        public static void Dispatch(this UnityAction action) => action?.Invoke();

        public static void Dispatch<T>(this UnityAction<T> action, T value) => action?.Invoke(value);
    }
}
