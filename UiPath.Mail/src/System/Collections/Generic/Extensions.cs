/*
 * Adds null-tolerant helpers for sequences and dictionaries, and OrderBy overloads that take a
 * comparison delegate, passed through System.Extensions.ToComparer to the LINQ overloads that take
 * an IComparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace System.Collections.Generic
{
    public static class Extensions
    {
        #region IEnumerable<T>

        /// <summary>
        /// Any may begin enumerating, which can consume a one-shot sequence; for collections C#
        /// picks the ICollection overload below, which uses Count instead.
        /// </summary>
        public static Boolean IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }

        #endregion
        #region ICollection<T>

        public static Boolean IsNullOrEmpty<T>(this ICollection<T> source)
        {
            return source == null || source.Count == 0;
        }

        #endregion
        #region EmptyIfNull

        public static IEnumerable<T> EmptyIfNull<T>(this IEnumerable<T> source)
        {
            return source ?? Enumerable.Empty<T>();
        }

        #endregion
        #region OrderBy (for lesser .NET Frameworks)

        public static IOrderedEnumerable<T> OrderBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector, Func<TKey, TKey, int> compare)
        {
            return source.OrderBy(keySelector, System.Extensions.ToComparer(compare));
        }
        public static IOrderedEnumerable<T> OrderByDescending<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector, Func<TKey, TKey, int> compare)
        {
            return source.OrderByDescending(keySelector, System.Extensions.ToComparer(compare));
        }

        #endregion
        #region Dictionary<TValue, TKey> Extensions

        /// <summary>
        /// A missing key and a stored default look the same here, e.g. 0 for int; GetValue below
        /// returns null instead, so the two cases differ for value types.
        /// </summary>
        public static TValue Get<TKey, TValue>(this IDictionary<TKey, TValue> source, TKey key)
        {
            TValue value;

            if (source.TryGetValue(key, out value)) return value;

            return default(TValue);
        }
        public static Nullable<TValue> GetValue<TKey, TValue>(this IDictionary<TKey, TValue> source, TKey key) where TValue : struct
        {
            TValue value;

            if (source.TryGetValue(key, out value)) return value;

            return null;
        }

        #endregion
    }
}
