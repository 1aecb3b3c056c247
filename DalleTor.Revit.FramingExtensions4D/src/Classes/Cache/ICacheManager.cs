/*
 * Keyed cache contract that extends IDisposable, so a using block can own its lifetime.
 */
namespace DalleTor.Revit.FramingExtensions4D.Classes.Cache
{
    using System;

    public interface ICacheManager : IDisposable
    {
        T Get<T>(string key) where T : class;

        /// <summary>
        /// The Get overloads are limited to reference types by their class constraint; this member
        /// has none, so it is the one that can return value types such as double.
        /// </summary>
        T GetBuiltInType<T>(string key);

        T Get<T>(string key, Func<T> factory) where T : class;

        T Get<T>() where T : class;

        T Get<T>(Func<T> factory) where T : class;

        void Set(string key, object data);

        bool IsSet(string key);

        void Remove(string key);

        void Remove<T>() where T : class;

        void Clear();
    }
}
