using System;
using System.Collections.Generic;
using System.Linq;

namespace DalleTor.CollectionExtensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Runs the action on each item, in order.
        /// </summary>
        public static void ForEachExt<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
            }
        }

        /// <summary>
        /// The items that match, or null when there is no sequence.
        /// </summary>
        public static List<T> FindAllExt<T>(this IEnumerable<T> source, Func<T, bool> match)
        {
            return source?.Where(match).ToList();
        }
    }
}
