using System;

namespace DalleTor.Wpf.Extensions.Attributes
{
    /// <summary>
    /// Names the string-table key of an enum value's caption, the caption used when the key is
    /// missing, and a text appended to the looked-up caption.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class LocalizationKeyAttribute : Attribute
    {
        public string Key { get; }

        public string DefaultValue { get; }

        public string Postfix { get; }

        public LocalizationKeyAttribute(string key, string defaultValue, string postfix)
        {
            Key = key;
            DefaultValue = defaultValue;
            Postfix = postfix;
        }

        public LocalizationKeyAttribute(string key, string defaultValue)
            : this(key, defaultValue, "")
        {
        }

        /// <summary>
        /// Looks the key up through the caller's lookup, which receives the key and the default.
        /// </summary>
        public string GetLocalizedString(Func<string, string, string> lookup)
        {
            return lookup(Key, DefaultValue) + Postfix;
        }
    }
}
