using Autodesk.Revit.DB;

namespace DalleTor.Revit.FramingExtensions4D
{
    /// <summary>
    /// The unit system of the document the tool started on, and the library folder prefix that
    /// goes with it.
    /// </summary>
    public static class GLOBAL_PARAMETERS
    {
        /// <summary>
        /// "Metric" or "Imperial".
        /// </summary>
        public static string CONF_PREFIX { get; set; } = "Metric";

        /// <summary>
        /// "M" or "I".
        /// </summary>
        public static string CONF_PREFIX_SHORT { get; set; } = "M";

        public static DisplayUnit DUT { get; set; } = DisplayUnit.METRIC;
    }
}
