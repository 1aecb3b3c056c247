using System.IO;
using Autodesk.Revit.DB;

namespace DalleTor.Revit.Extentions.Utilities
{
    /// <summary>
    /// Folders of the component's family library.
    /// </summary>
    public static class LibraryUtilities
    {
        /// <summary>
        /// The installed component's library folder; empty when the component has none.
        /// </summary>
        public static string GetInstalledLibraryLocation(string libraryLocation)
        {
            return libraryLocation ?? "";
        }

        /// <summary>
        /// The library folder, or with unitFolder its Metric or Imperial folder for the document's
        /// units.
        /// </summary>
        public static string GetLibraryLocation(DisplayUnit displayUnit, string libraryLocation, bool unitFolder = true)
        {
            if (!unitFolder)
                return libraryLocation;
            return Path.Combine(libraryLocation, displayUnit == DisplayUnit.METRIC ? "Metric" : "Imperial");
        }
    }
}
