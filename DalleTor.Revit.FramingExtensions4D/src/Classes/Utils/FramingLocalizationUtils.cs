using System.Globalization;
using System.Resources;
using Ac.Mui;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// Captions of the framing library, looked up in the product's string table.
    /// </summary>
    public static class FramingLocalizationUtils
    {
        public static string GetString(this string key)
        {
            return Localization.GetString(key);
        }

        /// <summary>
        /// A key missing from the table gives the default.
        /// </summary>
        public static string GetString(string key, string defaultValue)
        {
            return Localization.GetString(key, defaultValue);
        }

        /// <summary>
        /// The key looked up in the given table for the current language; a missing key gives
        /// itself.
        /// </summary>
        public static string GetString(string key, ResourceManager resource)
        {
            return resource.GetString(key, new CultureInfo(Localization.Language)) ?? key;
        }
    }
}
