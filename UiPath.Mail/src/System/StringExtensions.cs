namespace System
{
    internal static class StringExtensions
    {
        /// <summary>
        /// Null for an empty string, else the string itself.
        /// </summary>
        public static string NullIfEmpty(this string value)
        {
            return string.IsNullOrEmpty(value) ? null : value;
        }
    }
}
