using System.Collections.Generic;

namespace System
{
    internal static class Extensions
    {
        /// <summary>
        /// A comparer that calls the given comparison.
        /// </summary>
        public static IComparer<T> ToComparer<T>(this Func<T, T, int> compare)
        {
            return Comparer<T>.Create((x, y) => compare(x, y));
        }
    }
}
