using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DalleTor.CollectionExtensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// True when the dictionary is null, lacks the key or holds null for it.
        /// </summary>
        public static bool IsValueEmpty<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            return dictionary == null || !dictionary.TryGetValue(key, out TValue value) || value == null;
        }

        public static bool IsNotEmpty<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            return !dictionary.IsValueEmpty(key);
        }

        /// <summary>
        /// True when the key holds a sequence with at least one item.
        /// </summary>
        public static bool IsNotEmptySequence<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key) where TValue : IEnumerable
        {
            return dictionary.IsNotEmpty(key) && dictionary[key].Cast<object>().Any();
        }
    }
}
