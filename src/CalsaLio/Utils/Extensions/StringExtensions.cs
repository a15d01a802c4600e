/*
 * Null-or-empty string checks as extension methods; being static, they can be called on a null
 * reference.
 */
namespace CalsaLio.Utils.Extensions
{
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        public static bool IsNotEmpty(this string value) => !string.IsNullOrEmpty(value);
    }
}
