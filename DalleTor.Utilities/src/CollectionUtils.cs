/*
 * Extension method that counts a null list the same as an empty one.
 */
using System.Collections;

namespace DalleTor.Utilities
{
    public static class CollectionUtils
    {
        public static bool IsNullOrEmptyIList(this IList list)
        {
            return list == null || list.Count == 0;
        }
    }
}
