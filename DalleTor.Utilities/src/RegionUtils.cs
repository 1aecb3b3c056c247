using System;
using System.Globalization;

namespace DalleTor.Utilities
{
    public static class RegionUtils
    {
        /// <summary>
        /// The two-letter code of the current culture's region (for example "DE"); the default when
        /// the culture names no region.
        /// </summary>
        public static string GetRegionName(string defaultValue)
        {
            try
            {
                return new RegionInfo(CultureInfo.CurrentCulture.Name).TwoLetterISORegionName;
            }
            catch (ArgumentException)
            {
                return defaultValue;
            }
        }
    }
}
