using Ac.Mui;

namespace DalleTor.Revit.FramingExtensions4D.Properties
{
    /// <summary>
    /// Texts of the framing library, from the product's string table.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Folder of the product under the user's application data folder.
        /// </summary>
        internal static string ApplicationData_ProductC56
        {
            get { return Localization.GetString("ApplicationData_ProductC56"); }
        }
    }
}
