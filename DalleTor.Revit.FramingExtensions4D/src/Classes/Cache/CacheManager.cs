/*
 * Keeps objects in one dictionary keyed by string, where the keyless overloads use the type's full
 * name, so Get<T>() and Remove<T>() reach what Set(typeof(T).FullName, ...) stored. The factory
 * overload creates a value only when its key is missing, and Dispose empties the store.
 */
using System;
using System.Collections.Generic;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Cache
{
    /// <summary>
    /// Keeps objects in memory by key; the overloads without a key use the type's full name.
    /// </summary>
    public class CacheManager : ICacheManager
    {
        private readonly Dictionary<string, object> _items = new Dictionary<string, object>();

        public T Get<T>(string key) where T : class
        {
            // A value of another type gives null, not an exception.
            return _items.TryGetValue(key, out object value) ? value as T : null;
        }

        public T GetBuiltInType<T>(string key)
        {
            // A missing key or a value of another type gives default(T), for example 0 for int.
            return _items.TryGetValue(key, out object value) && value is T typed ? typed : default(T);
        }

        public T Get<T>(string key, Func<T> factory) where T : class
        {
            // A key stored with null counts as set, so the factory is not run again and null is
            // returned.
            if (!IsSet(key))
            {
                Set(key, factory());
            }

            return Get<T>(key);
        }

        public T Get<T>() where T : class
        {
            return Get<T>(typeof(T).FullName);
        }

        public T Get<T>(Func<T> factory) where T : class
        {
            return Get(typeof(T).FullName, factory);
        }

        /// <summary>
        /// Replaces any value already under the key.
        /// </summary>
        public void Set(string key, object data)
        {
            _items[key] = data;
        }

        public bool IsSet(string key)
        {
            return _items.ContainsKey(key);
        }

        public void Remove(string key)
        {
            _items.Remove(key);
        }

        public void Remove<T>() where T : class
        {
            Remove(typeof(T).FullName);
        }

        public void Clear()
        {
            _items.Clear();
        }

        public void Dispose()
        {
            Clear();
        }
    }
}
