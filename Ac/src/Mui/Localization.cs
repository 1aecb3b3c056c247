using System.Globalization;
using System.Resources;

namespace Ac.Mui
{
    /// <summary>
    /// Looks keys up in the product's string table (Strings.resx) for the current language.
    /// </summary>
    public static class Localization
    {
        private static readonly ResourceManager Strings = new ResourceManager("Ac.Mui.Strings", typeof(Localization).Assembly);

        /// <summary>
        /// Two-letter ISO code of the current language.
        /// </summary>
        public static string Language { get; set; } = "en";

        /// <summary>
        /// Shows the keys instead of their texts.
        /// </summary>
        public static bool DebugMode { get; set; }

        public static string GetString(string key)
        {
            return GetString(key, key);
        }

        /// <summary>
        /// A key missing from the table gives the default.
        /// </summary>
        public static string GetString(string key, string defaultValue)
        {
            if (DebugMode)
                return key;
            return Strings.GetString(key, new CultureInfo(Language)) ?? defaultValue;
        }
    }
}
